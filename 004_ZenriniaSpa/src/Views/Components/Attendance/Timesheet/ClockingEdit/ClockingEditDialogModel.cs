/*
 * Adapts a clocking to the edit form, exposing properties that write into a private copy. The
 * constructor copies the clocking with ShallowCopy, and copies its Data too when present, so the
 * setters change those copies. Time and direction setters update both the source and final fields
 * together.
 */
using System;
using FluentValidation;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.ClockingEdit;

public class ClockingEditDialogModel
{
    private readonly Gallerio.Zenrinia.DomainModel.Attendance.Clocking2 _clocking;


    public ClockingEditDialogModel(Gallerio.Zenrinia.DomainModel.Attendance.Clocking2 clocking)
    {
        _clocking = clocking.ShallowCopy();
        if (clocking.Data != null)
            _clocking.Data = clocking.Data.ShallowCopy();
    }

    public Gallerio.Zenrinia.DomainModel.Attendance.Clocking2 Clocking => _clocking;
    public bool NewClocking => _clocking.Id == 0L;

    public DateTime ClockingTime
    {
        get => _clocking.SourceDateTimeClocking;
        set
        {
            // Keeps the stored day and swaps in only the picked time: day D at 08:00 with 17:30
            // picked becomes D at 17:30, and the final time is set to the same value.
            _clocking.SourceDateTimeClocking = _clocking.SourceDateTimeClocking.Date.Add(value.TimeOfDay);
            _clocking.FinalDateTimeClocking = _clocking.SourceDateTimeClocking;
        }
    }

    public Gallerio.Zenrinia.DomainModel.Attendance.ClockingDirectionType2 Direction
    {
        get => _clocking.SourceDirection;
        set
        {
            _clocking.SourceDirection = value;
            _clocking.FinalDirection = value;
        }
    }

    public long IdClockingCausal
    {
        get => _clocking.IdClockingCausal;
        set => _clocking.IdClockingCausal = value;
    }

    public long? IdJob
    {
        get => _clocking.Data?.IdJob;
        set
        {
            // Clearing the job on a clocking with no Data leaves Data null instead of creating an
            // empty one.
            if (value == null && _clocking.Data == null) return;
            // Data is created only when a non-null job must be stored.
            _clocking.Data ??= new Gallerio.Zenrinia.DomainModel.Attendance.ClockingData2();
            _clocking.Data.IdJob = value;
        }
    }
}

public class ClockingEditDialogModelValidator : AbstractValidator<ClockingEditDialogModel>
{
    public ClockingEditDialogModelValidator()
    {
    }
}
