// Stand-in for the Dynamite library (sorting by property names given as text): the
// List<T>.Sort("PropertyA, PropertyB") extension, which sorts the list in place, ascending, by
// each named property in turn. The root namespace Dynamite is imported by the program but nothing
// in it is used, so it holds only a placeholder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Dynamite
{
    internal static class Placeholder { }
}

namespace Dynamite.Extensions
{
    public static class ListExtensions
    {
        /// <summary>Sorts the list in place by the comma-separated property names, the first deciding first.</summary>
        public static void Sort<T>(this List<T> list, string sortExpression)
        {
            PropertyInfo[] keys = sortExpression.Split(',')
                .Select(name => typeof(T).GetProperty(name.Trim())
                    ?? throw new ArgumentException(typeof(T).Name + " has no property " + name.Trim(), nameof(sortExpression)))
                .ToArray();

            list.Sort((a, b) =>
            {
                foreach (PropertyInfo key in keys)
                {
                    int result = Comparer.Default.Compare(key.GetValue(a, null), key.GetValue(b, null));
                    if (result != 0) return result;
                }
                return 0;
            });
        }
    }
}
