namespace Zenrinia.Spa.Views.Components.Attendance.PlannedTimes.PlannedTimesCreation;

/// <summary>
/// How the planned times creation dialog closed: whether times were created, whether the changed
/// days were computed, and which days changed.
/// </summary>
public class PlannedTimesCreationDialogClosedArgs
{
    public PlannedTimesCreationDialogClosedArgs(bool created, bool changedDaysComputed, IEnumerable<DateTime> changedDays)
    {
        Created = created;
        ChangedDaysComputed = changedDaysComputed;
        ChangedDays = changedDays.ToArray();
    }

    public bool Created { get; }

    public bool ChangedDaysComputed { get; }

    public IReadOnlyList<DateTime> ChangedDays { get; }
}
