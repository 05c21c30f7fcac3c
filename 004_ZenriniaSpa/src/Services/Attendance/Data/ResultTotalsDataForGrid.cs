/*
 * Holds grid-ready totals data: an ordered field map, the ids of fields that have results, and one
 * dictionary per row; each collection is created empty and never null.
 */
namespace Zenrinia.Spa.Services.Attendance.Data;

public class ResultTotalsDataForGrid
{
    public Dictionary<string, string> OrderedResultVoiceFields { get; } = new();
    public List<string> VoiceFieldsIdsWithResults { get; } = new();
    public List<Dictionary<string, object>> RowItems { get; } = new();
}
