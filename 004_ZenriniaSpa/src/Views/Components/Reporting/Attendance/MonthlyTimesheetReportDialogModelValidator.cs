/*
 * Validates the monthly timesheet period on the single int property PeriodValidationMessageField.
 * The predicates ignore that value and read the model's year and month fields instead. Three
 * checks run in order and stop at the first failure. The start must not follow the end, the two
 * months must be at most 12 apart, and the first day of the start month must not precede the
 * user's data visibility date, which is fetched asynchronously through the injected user facade.
 */
using FluentValidation;
using Zenrinia.Spa.Facade.Application;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Reporting.Attendance;

public class MonthlyTimesheetReportDialogModelValidator : AbstractValidator<MonthlyTimesheetReportDialogModel> {
    private readonly IUserFacadeService _userFacadeService;

    public MonthlyTimesheetReportDialogModelValidator(IUserFacadeService userFacadeService)
    {
        _userFacadeService = userFacadeService;

        // CascadeMode.Stop keeps the async service call from running once an earlier check has
        // failed.
        RuleFor(data => data.PeriodValidationMessageField)
            .Cascade(CascadeMode.Stop)
            .Must(ChekValidInterval)
                .WithMessage(o => AppStrings.Validation_InvalidInterval)
            .Must(CheckIntervalLenth)
                .WithMessage(o => string.Format(AppStrings.Validation_MaxPeriodMonths, 12))
            .MustAsync(CheckMinimumDateAsync)
                .WithMessage(o => string.Format(AppStrings.Validation_DateLessThan, o.MinimumAvailableDate!.Value));
    }

    private bool CheckIntervalLenth(MonthlyTimesheetReportDialogModel model, int _)
    {
        // Each year and month becomes one month count, so the difference works across year
        // boundaries: January 2023 to January 2024 gives a diff of 12 and passes, while February
        // 2024 gives 13 and fails.
        var d1 = model.FromYear * 12 + model.FromMonth;
        var d2 = model.ToYear * 12 + model.ToMonth;
        var diff = d2 - d1;
        return diff <= 12;
    }

    private bool ChekValidInterval(MonthlyTimesheetReportDialogModel model, int _)
    {
        // Years are compared first, and months only when the years are equal.
        if (model.FromYear < model.ToYear) {
            return true;
        }
        if (model.FromYear > model.ToYear) {
            return false;
        }
        return model.FromMonth <= model.ToMonth;
    }

    private async Task<bool> CheckMinimumDateAsync(MonthlyTimesheetReportDialogModel model, int value, CancellationToken _)
    {
        DateTime? dataVisibilityMinDate = await _userFacadeService.GetDataVisibilityMinDateAsync();
        // A visibility date earlier than DefaultMinimumDate is raised to DefaultMinimumDate. A null
        // result skips the check entirely.
        if (dataVisibilityMinDate.HasValue && dataVisibilityMinDate < StaticSettings.DefaultMinimumDate) {
            dataVisibilityMinDate = StaticSettings.DefaultMinimumDate;
        }

        // Only the first day of the start month is compared; the end of the range is not checked
        // here.
        var rangeStart = new DateTime(model.FromYear, model.FromMonth, 1);
        if (dataVisibilityMinDate != null && rangeStart < dataVisibilityMinDate) {
            // Update this model field somehow, because Telerik validation doesn't work the way we think.
            model.MinimumAvailableDate = dataVisibilityMinDate;
            return false;
        }
        return true;
    }
}
