using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayResultsEdit;

/// <summary>
/// One editable row of the day results dialog. Edits go into SourceResult.
/// </summary>
public class DayResultWrapper
{
    public DayResultWrapper(CurrentResult2 result)
    {
        SourceResult = result;
    }

    public string UniqueId { get; } = Guid.NewGuid().ToString();

    public CurrentResult2 SourceResult { get; }

    /// <summary>
    /// Null (and 0) mean no voice chosen yet.
    /// </summary>
    public long? IdVoice
    {
        get => SourceResult.IdVoice > 0 ? SourceResult.IdVoice : null;
        set => SourceResult.IdVoice = value ?? 0;
    }

    public decimal ResultValue
    {
        get => SourceResult.ResultValue;
        set => SourceResult.ResultValue = value;
    }
}
