/*
 * Holds the editable state of the day-clockings dialog and works out what changed. The constructor
 * keeps a snapshot of the incoming clockings, with Data copied separately, and wraps the same
 * incoming instances for editing, so wrapper edits change those instances and not the snapshot.
 * Deleting removes a row and records it only if it has an Id above zero. HasChanges compares rows
 * with the snapshot by position. GetChanges compares them by Id and lists which clockings to save
 * and which to delete or hide.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayClockingsEdit;


internal class DayClockingsEditDialogModel
{
    private readonly List<Clocking2> _originalClockings;
    /// <summary>
    /// Only clockings with an Id above zero are added here. New rows that are removed before saving
    /// are simply dropped.
    /// </summary>
    public readonly List<Clocking2> _deletedClockings = new();

    /// <summary>
    /// Used as the dialog's empty model before Show supplies real data.
    /// </summary>
    public DayClockingsEditDialogModel()
    {
        _originalClockings = new List<Clocking2>();
        Clockings = new List<DayClockingWrapper>();
    }

    public DayClockingsEditDialogModel(long idEmployee, DateTime date,
        IEnumerable<Clocking2> clockings,
        IEnumerable<LongValueLabel> clockingCausals,
        IEnumerable<LongValueLabel> jobs)
    {
        _originalClockings = clockings.Select(o =>
        {
            var copy = UtilReflection.ShallowCopy(o);
            if (o.Data != null)
            {
                copy.Data = UtilReflection.ShallowCopy(o.Data);
            }
            return copy;
        }).ToList();
        // The wrappers hold the very Clocking2 instances passed in, so every edit changes those
        // objects and not _originalClockings.
        Clockings = clockings.Select(o => new DayClockingWrapper(o)).ToList();

        this.Date = date;
        this.IdEmployee = idEmployee;
        this.ClockingCausals = clockingCausals;
        this.Jobs = jobs;
    }

    public long IdEmployee { get; init; }

    public DateTime Date { get; init; }

    public List<DayClockingWrapper> Clockings { get; init; }

    public IEnumerable<LongValueLabel> ClockingCausals { get; init; } = Array.Empty<LongValueLabel>();

    public IEnumerable<LongValueLabel> Jobs { get; init; } = Array.Empty<LongValueLabel>();

    //------------------------- public methods
    public void DeleteOrHideClocking(DayClockingWrapper clocking)
    {
        this.Clockings.Remove(clocking);

        if (clocking.SourceClocking.Id > 0)
        {
            this._deletedClockings.Add(clocking.SourceClocking);
        }
    }

    public bool HasChanges()
    {
        // A different count means rows were added or deleted.
        if (_originalClockings.Count != Clockings.Count)
        {
            return true;
        }

        // The comparison is by position, so swapping two unchanged clockings still counts as a
        // change.
        for (int i = 0; i < _originalClockings.Count; i++)
        {
            var originalClocking = _originalClockings[i];
            var actualClocking = Clockings[i].SourceClocking;

            // check original clockings changes
            if (originalClocking.Id != actualClocking.Id)
            {
                return true;
            }

            if (originalClocking.SourceDateTimeClocking !=
                actualClocking.SourceDateTimeClocking)
            {
                return true;
            }

            if (originalClocking.SourceDirection !=
                actualClocking.SourceDirection)
            {
                return true;
            }

            if (originalClocking.IdClockingCausal !=
                actualClocking.IdClockingCausal)
            {
                return true;
            }

            if (originalClocking.Data?.IdJob != actualClocking.Data?.IdJob)
            {
                return true;
            }
        }

        return false;
    }

    public DayClockingChanges GetChanges()
    {
        var changes = new DayClockingChanges(IdEmployee, Date);

        foreach (var clocking in Clockings)
        {
            // Id 0 marks a clocking added in this dialog, so it is always saved.
            if (clocking.SourceClocking.Id == 0)
            {
                changes.ToSave.Add(clocking.SourceClocking);
            }
            else
            {
                // Single throws unless exactly one snapshot clocking has this Id. Every existing
                // row must therefore match one original clocking.
                var originalClocking = _originalClockings.Single(o => o.Id == clocking.SourceClocking.Id);
                // Existing clockings whose edited fields still match the snapshot are left out of
                // ToSave.
                if (!clocking.IsSameClocking(originalClocking))
                {
                    changes.ToSave.Add(clocking.SourceClocking);
                }
            }
        }

        // Deleted clockings go to ToDeleteOrHide as they were when removed, whether or not they
        // had been edited first.
        changes.ToDeleteOrHide.AddRange(_deletedClockings);

        return changes;
    }
}
