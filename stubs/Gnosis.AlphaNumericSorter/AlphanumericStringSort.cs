// Stand-in for the Gnosis.AlphaNumericSorter library: natural ("alphanumeric") ordering of text,
// where runs of digits compare by their number value, so "Box 2" comes before "Box 10", and the
// SortAlphaNumeric extension that sorts a list in place by a named property in that order.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Gnosis.AlphaNumericSorter
{
    public static class AlphanumericStringSort
    {
        /// <summary>Negative when x sorts before y, zero when equal, positive after. Null sorts first.</summary>
        public static int Compare(string x, string y)
        {
            if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;

            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int startX = i, startY = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    string numberX = x.Substring(startX, i - startX).TrimStart('0');
                    string numberY = y.Substring(startY, j - startY).TrimStart('0');
                    // More significant digits means a bigger number; same length compares digit by digit.
                    int result = numberX.Length != numberY.Length
                        ? numberX.Length.CompareTo(numberY.Length)
                        : string.CompareOrdinal(numberX, numberY);
                    if (result != 0) return result;
                }
                else
                {
                    int result = string.Compare(x, i, y, j, 1, StringComparison.CurrentCultureIgnoreCase);
                    if (result != 0) return result;
                    i++;
                    j++;
                }
            }
            int remaining = (x.Length - i).CompareTo(y.Length - j);
            return remaining != 0 ? remaining : string.CompareOrdinal(x, y);
        }
    }

    public static class AlphaNumericSortExtensions
    {
        /// <summary>Sorts the list in place by the text of the named property, in alphanumeric order.</summary>
        public static void SortAlphaNumeric<T>(this List<T> list, string propertyName)
        {
            PropertyInfo property = typeof(T).GetProperty(propertyName);
            if (property == null)
                throw new ArgumentException(typeof(T).Name + " has no property " + propertyName, nameof(propertyName));
            list.Sort((a, b) => AlphanumericStringSort.Compare(property.GetValue(a, null)?.ToString(), property.GetValue(b, null)?.ToString()));
        }
    }
}
