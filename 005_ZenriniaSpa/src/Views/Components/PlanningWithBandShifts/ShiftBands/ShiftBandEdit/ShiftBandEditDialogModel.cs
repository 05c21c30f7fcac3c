/*
 * Holds the shift band being edited together with its timetable options, and exposes the band's
 * start and end times as values an editor can bind. The validator checks that the band's code is a
 * valid string and is not used by another band.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.PlanningWithBandShifts;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.ShiftBands.ShiftBandEdit;

public class ShiftBandEditDialogModel
{
    public ShiftBand2 ShiftBand { get; init; }
    public IEnumerable<LongValueLabel> Timetables { get; set; } = Enumerable.Empty<LongValueLabel>();

    public ShiftBandEditDialogModel()
    {
        ShiftBand = new ShiftBand2();
    }

    public ShiftBandEditDialogModel(ShiftBand2 planningPosition)
    {
        ShiftBand = planningPosition;
    }

    public bool IsNewEntity => ShiftBand.Id == 0;

    public DateTime StartTimeValue
    {
        get => DataModelHelper.GetDateForTimeEdit(ShiftBand.StartTime);
        set
        {
            // Only the time of day is kept, added to UtilDateTime.ZeroDateTime: a picked value of
            // 08:30 on any day stores ZeroDateTime plus 8 hours 30 minutes.
            ShiftBand.StartTime = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
        }
    }

    public DateTime EndTimeValue
    {
        get => DataModelHelper.GetDateForTimeEdit(ShiftBand.EndTime);
        set
        {
            // Same rule as StartTimeValue: the date part of the picked value is dropped.
            ShiftBand.EndTime = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
        }
    }
}

public class ShiftBandEditDialogModelValidator : AbstractValidator<ShiftBandEditDialogModel>
{
    private readonly ShiftBandsSharedStateService _shiftBandsStateService;

    public ShiftBandEditDialogModelValidator(ShiftBandsSharedStateService shiftBandsStateService)
    {
        _shiftBandsStateService = shiftBandsStateService;

        // With CascadeMode.Stop, the duplicate lookup runs only after the basic string checks have
        // passed.
        RuleFor(data => data.ShiftBand.Code).Cascade(CascadeMode.Stop)
            .AddValidateString(true)
            .MustAsync(HasNoDuplicatedCodeAsync).WithMessage(AppStrings.Validation_CodeAlreadyInUse);
    }

    private async Task<bool> HasNoDuplicatedCodeAsync(ShiftBandEditDialogModel model, string _, CancellationToken __)
    {
        var shiftBands = await _shiftBandsStateService.GetEntitiesAsync();

        // The band's own Id is excluded so that an existing band can keep its code; whether two
        // codes match is left to UtilValidation.SameName.
        return !shiftBands.Any(o =>
            o.Id != model.ShiftBand.Id && UtilValidation.SameName(o.Code, model.ShiftBand.Code));
    }
}
