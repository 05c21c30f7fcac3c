/*
 * Validator for the export dialog model, which defines no rules of its own.
 */
using FluentValidation;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.Dialogs.ExportBandShiftsPlanning;

public class ExportBandShiftsPlanningDialogModelValidator : AbstractValidator<ExportBandShiftsPlanningDialogModel> {
    public ExportBandShiftsPlanningDialogModelValidator() { }
}
