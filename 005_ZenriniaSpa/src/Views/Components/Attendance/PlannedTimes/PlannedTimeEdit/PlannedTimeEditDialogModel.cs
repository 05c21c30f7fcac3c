/*
 * Adapts one PlannedTime2 for the edit form by splitting it into a date and two times of day, and
 * each setter writes back into BeginTime and EndTime on the wrapped instance. The instance is held
 * by reference, so every edit changes the object passed to the constructor.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Views.Bases.Validation;

namespace Zenrinia.Spa.Views.Components.Attendance.PlannedTimes.PlannedTimeEdit;

public class PlannedTimeEditDialogModel
{
    private readonly PlannedTime2 _plannedTime;

    public PlannedTimeEditDialogModel()
    {
        _plannedTime = new PlannedTime2();
    }

    public PlannedTimeEditDialogModel(PlannedTime2 plannedTime)
    {
        _plannedTime = plannedTime;
    }

    public PlannedTime2 PlannedTime => _plannedTime;

    public bool IsNewEntity => PlannedTime.Id == 0;
    /// <summary>
    /// IsReadonly and FromEmployeeRequest use the same test, so a request-based entry is always
    /// read-only in the form.
    /// </summary>
    public bool IsReadonly => PlannedTime.IdEmployeeRequest > 0;
    public bool FromEmployeeRequest => PlannedTime.IdEmployeeRequest > 0;

    public DateTime Date
    {
        get { return _plannedTime.BeginTime.Date; }
        set
        {
            // Keeps each time of day and moves both ends to the chosen day; 09:30–17:00 stays
            // 09:30–17:00 on the new date.
            _plannedTime.BeginTime = value.Add(_plannedTime.BeginTime.TimeOfDay);
            _plannedTime.EndTime = value.Add(_plannedTime.EndTime.TimeOfDay);
        }
    }

    public DateTime TimeStart
    {
        get { return _plannedTime.BeginTime; }
        // Keeps the date of BeginTime and takes only the time of day from the picker's value.
        set { _plannedTime.BeginTime = _plannedTime.BeginTime.Date.Add(value.TimeOfDay); }
    }

    public DateTime TimeEnd
    {
        get { return _plannedTime.EndTime; }
        set { _plannedTime.EndTime = _plannedTime.EndTime.Date.Add(value.TimeOfDay); }
    }
}

public class PlannedTimeEditDialogModelValidator : AbstractValidator<PlannedTimeEditDialogModel>
{
    public PlannedTimeEditDialogModelValidator()
    {
    }
}
