// Stand-in for the Syncfusion.JavaScript library, which no registry serves: the grid's request and its
// filtering, sorting and paging.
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
            var data = dataSource.Cast<object>().Where(o => (dm.Where ?? new List<WhereFilter>()).All(w => Matches(o, w)));
            // Stable sorts from the last entry to the first: the first entry leads.
            foreach (var sort in Enumerable.Reverse(dm.Sorted ?? new List<Sort>()))
            {
                Func<object, object> key = o => o.GetType().GetProperty(sort.Name).GetValue(o);
                data = sort.Direction == "descending" ? data.OrderByDescending(key) : data.OrderBy(key);
            }
            data = data.Skip(dm.Skip);
            return (dm.Take > 0 ? data.Take(dm.Take) : data).ToList();
        }

        private static bool Matches(object o, WhereFilter w)
        {
            if (w.IsComplex)
            {
                return w.Condition == "or" ? w.Predicates.Any(p => Matches(o, p)) : w.Predicates.All(p => Matches(o, p));
            }
            var value = o.GetType().GetProperty(w.Field).GetValue(o);
            var text = Convert.ToString(value, CultureInfo.InvariantCulture);
            var comparison = w.IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            int c = value == null || w.Value == null ? Comparer<object>.Default.Compare(value, w.Value)
                : value is string ? string.Compare(text, w.Value, comparison)
                : ((IComparable)value).CompareTo(Convert.ChangeType(w.Value, value.GetType(), CultureInfo.InvariantCulture));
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
