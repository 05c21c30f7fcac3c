// Stand-in for Telerik.DataSource (Telerik UI for Blazor): the descriptors of a data request and its result.
namespace Telerik.DataSource;

public enum ListSortDirection { Ascending, Descending }

public class SortDescriptor
{
    public SortDescriptor() { }

    public SortDescriptor(string member, ListSortDirection sortDirection)
    {
        Member = member;
        SortDirection = sortDirection;
    }

    public string Member { get; set; } = string.Empty;
    public ListSortDirection SortDirection { get; set; }
}

public class GroupDescriptor : SortDescriptor
{
}

public interface IFilterDescriptor
{
}

public enum FilterOperator
{
    IsEqualTo, IsNotEqualTo, IsLessThan, IsLessThanOrEqualTo, IsGreaterThan, IsGreaterThanOrEqualTo,
    StartsWith, EndsWith, Contains, DoesNotContain
}

public class FilterDescriptor : IFilterDescriptor
{
    public FilterDescriptor() { }

    public FilterDescriptor(string member, FilterOperator filterOperator, object? value)
    {
        Member = member;
        Operator = filterOperator;
        Value = value;
    }

    public string Member { get; set; } = string.Empty;
    public FilterOperator Operator { get; set; }
    public object? Value { get; set; }
}

/// <summary>What a grid or list asks its data for: filters, sorts, groups and a page (Page 1-based; PageSize 0 = all).</summary>
public class DataSourceRequest
{
    public List<IFilterDescriptor> Filters { get; set; } = new();
    public List<SortDescriptor> Sorts { get; set; } = new();
    public List<GroupDescriptor> Groups { get; set; } = new();
    public int Page { get; set; } = 1;
    public int PageSize { get; set; }
}

/// <summary>The filtered, sorted and paged rows (or, with groups, the groups of the page's rows) and the count before paging.</summary>
public class DataSourceResult
{
    public System.Collections.IEnumerable Data { get; set; } = Array.Empty<object>();
    public int Total { get; set; }
}

/// <summary>One group of a grouped result: Items holds rows, or the subgroups when HasSubgroups.</summary>
public class DataSourceGroup
{
    public string Member { get; set; } = string.Empty;
    public object? Key { get; set; }
    public bool HasSubgroups { get; set; }
    public IList<object> Items { get; set; } = new List<object>();
    public int Count { get; set; }
}
