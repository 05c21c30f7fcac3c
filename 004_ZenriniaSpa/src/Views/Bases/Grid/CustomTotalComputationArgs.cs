/*
 * Carries the request for one custom total: the field to total, whether it is a grand or a group
 * total, and for group totals the grouping fields with their values, which otherwise stay empty
 * arrays.
 */
namespace Zenrinia.Spa.Views.Bases.Grid;

/// <summary>
///     Custom total computation arguments.
/// </summary>
public class CustomTotalComputationArgs
{
    public CustomTotalComputationArgs(string field)
    {
        Field     = field;
        TotalType = GridTotalType.GrandTotal;
    }

    public CustomTotalComputationArgs(string field, IEnumerable<string> groupByFields, IEnumerable<object> groupByValues)
    {
        Field          = field;
        GroupByFields  = groupByFields;
        GroupByValues  = groupByValues;
        TotalType      = GridTotalType.GroupTotal;
    }

    public GridTotalType TotalType { get; init; }

    public string Field { get; init; }

    public IEnumerable<string> GroupByFields { get; init; } = Array.Empty<string>();

    public IEnumerable<object> GroupByValues { get; init; } = Array.Empty<object>();

    /// <summary>
    /// Unlike the other properties, this one can be set after construction, so the receiver can
    /// fill in the computed total.
    /// </summary>
    public decimal TotalValue { get; set; }
}
