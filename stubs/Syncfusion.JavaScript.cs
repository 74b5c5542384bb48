// Stand-in for the Syncfusion.JavaScript library's server types, which no registry serves: the grid's
// request as MVC binds it, and the in-memory filtering, sorting and paging that it asks for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Syncfusion.JavaScript
{
    public class DataManager
    {
        public int Skip { get; set; }
        public int Take { get; set; }
        public List<Sort> Sorted { get; set; }
        public List<WhereFilter> Where { get; set; }
    }

    public class Sort
    {
        public string Name { get; set; }
        public string Direction { get; set; }
    }

    public class WhereFilter
    {
        public string Field { get; set; }
        public string Operator { get; set; }
        public string Value { get; set; }
        public bool IgnoreCase { get; set; }
        public bool IsComplex { get; set; }
        public string Condition { get; set; }
        public List<WhereFilter> Predicates { get; set; }
    }
}

namespace Syncfusion.JavaScript.DataSources
{
    public class DataOperations
    {
        public IEnumerable Execute(IEnumerable dataSource, DataManager dm)
        {
            var data = dataSource.Cast<object>();
            if (dm.Where != null)
            {
                data = data.Where(o => dm.Where.All(w => Matches(o, w)));
            }
            IOrderedEnumerable<object> sorted = null;
            foreach (var sort in dm.Sorted ?? new List<Sort>())
            {
                Func<object, object> key = o => o.GetType().GetProperty(sort.Name).GetValue(o);
                bool descending = sort.Direction == "descending";
                sorted = sorted == null
                    ? (descending ? data.OrderByDescending(key) : data.OrderBy(key))
                    : (descending ? sorted.ThenByDescending(key) : sorted.ThenBy(key));
            }
            data = (sorted ?? data).Skip(dm.Skip);
            return (dm.Take > 0 ? data.Take(dm.Take) : data).ToList();
        }

        private static bool Matches(object o, WhereFilter w)
        {
            if (w.IsComplex)
            {
                return w.Condition == "or" ? w.Predicates.Any(p => Matches(o, p)) : w.Predicates.All(p => Matches(o, p));
            }
            var property = o.GetType().GetProperty(w.Field);
            var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            var value = property.GetValue(o);
            var text = Convert.ToString(value, CultureInfo.InvariantCulture);
            var comparison = w.IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            int c = type == typeof(string)
                ? string.Compare((string)value, w.Value, comparison)
                : Comparer<object>.Default.Compare(value, w.Value == null ? null : Convert.ChangeType(w.Value, type, CultureInfo.InvariantCulture));
            switch (w.Operator)
            {
                case "equal": return c == 0;
                case "notequal": return c != 0;
                case "greaterthan": return c > 0;
                case "greaterthanorequal": return c >= 0;
                case "lessthan": return c < 0;
                case "lessthanorequal": return c <= 0;
                case "startswith": return text.StartsWith(w.Value ?? "", comparison);
                case "endswith": return text.EndsWith(w.Value ?? "", comparison);
                case "contains": return text.IndexOf(w.Value ?? "", comparison) >= 0;
                default: throw new NotSupportedException(w.Operator);
            }
        }
    }
}
