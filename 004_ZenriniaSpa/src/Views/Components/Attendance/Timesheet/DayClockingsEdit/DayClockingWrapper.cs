/*
 * Wraps one Clocking2 so a dialog row can edit its time, direction, causal and job directly on the
 * wrapped instance. Each setter writes the source field and, where a final field exists, copies
 * the same value into it, so source and final stay equal after any edit. IsSameClocking compares
 * the edited fields with another clocking to tell whether a row differs from its snapshot.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayClockingsEdit;

internal class DayClockingWrapper
{
    /// <summary>
    /// A new GUID per wrapper gives every row a distinct identity, even when several new clockings
    /// all share Id 0.
    /// </summary>
    public string UniqueId { get; } = Guid.NewGuid().ToString();

    public DayClockingWrapper(DateTime date)
    {
        SourceClocking = new Clocking2()
        {
            SourceDateTimeClocking = date,
            FinalDateTimeClocking = date
        };
    }

    public DayClockingWrapper(Clocking2 clocking)
    {
        SourceClocking = clocking;
    }

    public Clocking2 SourceClocking { get; init; }

    public DateTime ClockingTime
    {
        get { return SourceClocking.SourceDateTimeClocking; }
        set
        {
            // Only the time of day is taken from value and the existing date is kept: a clocking
            // on day D at 08:00 set to a value at 17:30 on any day becomes day D at 17:30.
            SourceClocking.SourceDateTimeClocking = SourceClocking.SourceDateTimeClocking.Date.Add(value.TimeOfDay);
            SourceClocking.FinalDateTimeClocking = SourceClocking.SourceDateTimeClocking;
        }
    }

    public bool ClockingDirectionEnter
    {
        get { return SourceClocking.SourceDirection == ClockingDirectionType2.In; }
        set
        {
            SourceClocking.SourceDirection =
                value ? ClockingDirectionType2.In : ClockingDirectionType2.Out;
            SourceClocking.FinalDirection = SourceClocking.SourceDirection;
        }
    }

    public long IdClockingCausal
    {
        get { return SourceClocking.IdClockingCausal; }
        set { SourceClocking.IdClockingCausal = value; }
    }

    public long? IdJob
    {
        get { return SourceClocking.Data?.IdJob; }
        set
        {
            // Clearing the job on a clocking with no Data leaves Data null instead of creating an
            // empty ClockingData2 object.
            if (value == null && SourceClocking.Data == null)
            {
                return;
            }

            SourceClocking.Data ??= new ClockingData2();
            SourceClocking.Data.IdJob = value;
        }
    }

    //--------------------------------------
    public bool IsSameClocking(Clocking2 clocking)
    {
        // Final fields are not compared because the setters always keep them equal to the source
        // fields.
        return SourceClocking.Id == clocking.Id &&
               SourceClocking.SourceDateTimeClocking == clocking.SourceDateTimeClocking &&
               SourceClocking.SourceDirection == clocking.SourceDirection &&
               SourceClocking.IdClockingCausal == clocking.IdClockingCausal &&
               SourceClocking.Data?.IdJob == clocking.Data?.IdJob;
    }
}
