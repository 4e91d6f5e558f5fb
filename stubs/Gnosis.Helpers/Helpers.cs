// Stand-in for the Gnosis.Helpers library: value checks and conversions of user-typed text
// (current culture), and ListItem, an ID/name pair for bound combo boxes. The namespaces at the
// end are imported by the program but nothing in them is used; each holds only a placeholder.
using System;
using System.Globalization;

namespace Gnosis.Helpers
{
    public static class Helpers
    {
        public static bool IsNumeric(string text) => text.ToNullableDouble().HasValue;

        public static bool IsDate(string text) => text.ToNullableDateTime().HasValue;
    }

    public static class StringExtensions
    {
        /// <summary>The number in the text (current culture), or null when it is empty or not a number.</summary>
        public static double? ToNullableDouble(this string text) =>
            double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture,
                out double value) ? value : (double?)null;

        /// <summary>The date in the text (current culture), or null when it is empty or not a date.</summary>
        public static DateTime? ToNullableDateTime(this string text) =>
            DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces,
                out DateTime value) ? value : (DateTime?)null;
    }

    /// <summary>An item for a list or combo box: bind with ValueMember "ID" and DisplayMember "Name".</summary>
    public class ListItem<TID, TName>
    {
        public ListItem(TID id, TName name)
        {
            ID = id;
            Name = name;
        }

        public TID ID { get; set; }
        public TName Name { get; set; }

        public override string ToString() => Name?.ToString() ?? string.Empty;
    }
}

namespace Gnosis.Helpers.Zip { internal static class Placeholder { } }
namespace Gnosis.Helpers.Threading { internal static class Placeholder { } }
namespace Gnosis.Helpers.Security { internal static class Placeholder { } }
namespace Gnosis.Helpers.Printing { internal static class Placeholder { } }
namespace Gnosis.Data { internal static class Placeholder { } }
namespace Gnosis.Encryption { internal static class Placeholder { } }
