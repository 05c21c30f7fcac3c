/*
 * Keeps the editable rows of one day's results and works out what must be saved or deleted. Each
 * row wraps a shallow copy of an original result, so edits leave the originals intact for
 * comparison in GetChanges. Deletions of stored rows are collected separately and appended to the
 * same change set.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayResultsEdit;

/// <summary>
/// Edits copies of one day's results. The originals are kept to detect changes; a row removed
/// here is reported for deletion only if it was stored (Id > 0).
/// </summary>
public class DayResultsEditDialogModel
{
    private readonly List<CurrentResult2> _originalResults;
    private readonly List<CurrentResult2> _deletedResults = new();
    /// <summary>
    /// Voices indexed by Id, used to choose the unit in which a row's value is entered.
    /// </summary>
    private readonly Dictionary<long, BaseVoice2> _baseVoicesById;

    public DayResultsEditDialogModel() : this(0, DateTime.MinValue, null, Enumerable.Empty<CurrentResult2>(), Enumerable.Empty<BaseVoice2>())
    {
    }

    public DayResultsEditDialogModel(long idEmployee, DateTime date, long? idWorkingDay,
        IEnumerable<CurrentResult2> results, IEnumerable<BaseVoice2> baseVoices)
    {
        IdEmployee = idEmployee;
        Date = date;
        IdWorkingDay = idWorkingDay;
        _originalResults = results.ToList();
        // The rows hold shallow copies, so editing a row never changes the original it is later
        // compared with.
        Results = _originalResults.Select(o => new DayResultWrapper(UtilReflection.ShallowCopy(o))).ToList();
        var voices = baseVoices.ToArray();
        // Grouping before ToDictionary keeps the first voice of any duplicate Id instead of
        // throwing.
        _baseVoicesById = voices.GroupBy(o => o.Id).ToDictionary(o => o.Key, o => o.First());
        BaseVoices = voices.ToValueLabels();
    }

    public long IdEmployee { get; }

    public DateTime Date { get; }

    public long? IdWorkingDay { get; }

    public List<DayResultWrapper> Results { get; }

    public IEnumerable<LongValueLabel> BaseVoices { get; }

    public bool ForceZeroResult { get; set; }

    /// <summary>
    /// Placeholder properties: the validator checks Results and places its messages on these.
    /// </summary>
    public bool InvalidZeroValues { get; set; }

    public bool MissingCausal { get; set; }

    public VoiceUnitType2 GetVoiceUnitType(DayResultWrapper row) =>
        _baseVoicesById.TryGetValue(row.SourceResult.IdVoice, out var voice) ? voice.ComputingType : VoiceUnitType2.AsHours;

    public DayResultWrapper AddResult()
    {
        // New rows get no stored Id here, so GetChanges always lists them to save. A missing
        // working day id becomes 0.
        var row = new DayResultWrapper(new CurrentResult2 { IdWorkingDay = IdWorkingDay ?? 0 });
        Results.Add(row);
        return row;
    }

    public void DeleteResult(DayResultWrapper row)
    {
        Results.Remove(row);
        // Rows that were never stored are simply dropped, so removing a newly added row leaves no
        // trace in the changes.
        if (row.SourceResult.Id > 0)
        {
            _deletedResults.Add(row.SourceResult);
        }
    }

    /// <summary>
    /// Builds the full change set only to test it, so any new row counts as a change even if it is
    /// left untouched.
    /// </summary>
    public bool HasChanges() => GetChanges() is var changes && (changes.ToSave.Count > 0 || changes.ToDelete.Count > 0);

    public DayResultsChanges GetChanges()
    {
        var changes = new DayResultsChanges(IdEmployee, Date);
        foreach (var row in Results)
        {
            // A row is saved when it is new, when its original is not found, or when its voice or
            // value differ; only these two fields are compared. Example: original Id 5 with value
            // 2.0 edited to 2.5 is saved, while an unchanged Id 6 is not.
            var original = row.SourceResult.Id > 0 ? _originalResults.FirstOrDefault(o => o.Id == row.SourceResult.Id) : null;
            if (original is null
                || original.IdVoice != row.SourceResult.IdVoice
                || original.ResultValue != row.SourceResult.ResultValue)
            {
                changes.ToSave.Add(row.SourceResult);
            }
        }
        changes.ToDelete.AddRange(_deletedResults);
        return changes;
    }
}
