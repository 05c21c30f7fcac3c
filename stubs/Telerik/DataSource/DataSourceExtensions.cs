// Stand-in for Telerik.DataSource.Extensions (Telerik UI for Blazor): ToDataSourceResult applies a DataSourceRequest
// to a collection in memory - filter, sort (groups first), count, page, group.
using System.Collections;
using System.Globalization;
using Telerik.Blazor.Extensions;

namespace Telerik.DataSource.Extensions;

/// <summary>
/// Runs entirely in memory: the IQueryable overload only enumerates its source, unlike Telerik,
/// which applies the request to the query itself so that the data source does the filtering,
/// sorting and paging.
/// </summary>
public static class DataSourceExtensions
{
    public static DataSourceResult ToDataSourceResult(this IEnumerable source, DataSourceRequest request)
    {
        var rows = FieldAccess.AsObjects(source);
        foreach (var filter in request.Filters)
        {
            var current = filter;
            rows = rows.Where(row => Matches(current, row));
        }
        var orderings = request.Groups.Cast<SortDescriptor>().Concat(request.Sorts).ToList();
        IOrderedEnumerable<object>? ordered = null;
        foreach (var sort in orderings)
        {
            Func<object, object?> key = row => FieldAccess.GetValue(row, sort.Member);
            var descending = sort.SortDirection == ListSortDirection.Descending;
            ordered = ordered == null
                ? (descending ? rows.OrderByDescending(key, ValueComparer.Instance) : rows.OrderBy(key, ValueComparer.Instance))
                : (descending ? ordered.ThenByDescending(key, ValueComparer.Instance) : ordered.ThenBy(key, ValueComparer.Instance));
        }
        var list = (ordered ?? rows).ToList();
        var total = list.Count;
        if (request.PageSize > 0)
        {
            list = list.Skip(Math.Max(0, request.Page - 1) * request.PageSize).Take(request.PageSize).ToList();
        }
        IEnumerable data = request.Groups.Count > 0 ? Group(list, request.Groups, 0) : list;
        return new DataSourceResult { Data = data, Total = total };
    }

    public static DataSourceResult ToDataSourceResult(this IQueryable source, DataSourceRequest request)
        => ToDataSourceResult((IEnumerable)source, request);

    internal static List<DataSourceGroup> Group(IEnumerable<object> rows, IList<GroupDescriptor> groups, int level)
    {
        var member = groups[level].Member;
        var result = new List<DataSourceGroup>();
        foreach (var grouping in rows.GroupBy(row => FieldAccess.GetValue(row, member)))
        {
            var items = level + 1 < groups.Count
                ? Group(grouping, groups, level + 1).Cast<object>().ToList()
                : grouping.ToList();
            result.Add(new DataSourceGroup
            {
                Member = member,
                Key = grouping.Key,
                HasSubgroups = level + 1 < groups.Count,
                Items = items,
                Count = grouping.Count()
            });
        }
        return result;
    }

    internal static bool Matches(IFilterDescriptor filter, object row)
    {
        // Any descriptor that is not a plain FilterDescriptor, such as a composite one, lets every
        // row through in this stub, whereas Telerik evaluates a CompositeFilterDescriptor's inner
        // filters joined by its logical operator.
        if (filter is not FilterDescriptor descriptor) return true;
        var value = FieldAccess.GetValue(row, descriptor.Member);
        var wanted = descriptor.Value;
        switch (descriptor.Operator)
        {
            case FilterOperator.Contains:
            case FilterOperator.DoesNotContain:
            case FilterOperator.StartsWith:
            case FilterOperator.EndsWith:
                var text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
                var part = Convert.ToString(wanted, CultureInfo.CurrentCulture) ?? string.Empty;
                return descriptor.Operator switch
                {
                    FilterOperator.Contains => text.Contains(part, StringComparison.CurrentCultureIgnoreCase),
                    FilterOperator.DoesNotContain => !text.Contains(part, StringComparison.CurrentCultureIgnoreCase),
                    FilterOperator.StartsWith => text.StartsWith(part, StringComparison.CurrentCultureIgnoreCase),
                    _ => text.EndsWith(part, StringComparison.CurrentCultureIgnoreCase)
                };
        }
        var comparison = ValueComparer.Instance.Compare(value, ToSameType(wanted, value));
        return descriptor.Operator switch
        {
            FilterOperator.IsEqualTo => comparison == 0,
            FilterOperator.IsNotEqualTo => comparison != 0,
            FilterOperator.IsLessThan => comparison < 0,
            FilterOperator.IsLessThanOrEqualTo => comparison <= 0,
            FilterOperator.IsGreaterThan => comparison > 0,
            _ => comparison >= 0
        };
    }

    private static object? ToSameType(object? wanted, object? value)
    {
        if (wanted == null || value == null || wanted.GetType() == value.GetType()) return wanted;
        try
        {
            return FieldAccess.ConvertTo(wanted, value.GetType());
        }
        catch (Exception)
        {
            return wanted;
        }
    }

    /// <summary>Orders nulls first, strings by culture ignoring case, other values by their own comparison.</summary>
    internal sealed class ValueComparer : IComparer<object?>
    {
        public static readonly ValueComparer Instance = new();

        public int Compare(object? x, object? y)
        {
            if (x == null) return y == null ? 0 : -1;
            if (y == null) return 1;
            if (x is string a && y is string b) return string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
            if (x is IComparable comparable && x.GetType() == y.GetType()) return comparable.CompareTo(y);
            return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
