/*
 * Declares FluentValidation rules for the dialog model. Both dates are required, the start may not
 * be after the end, and the span may not exceed 31 days. The ordering and span rules attach their
 * errors to FromDate.
 */
using FluentValidation;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Export.Attendance.EmployeesTimesPlanningExcelReport;

public class EmployeesTimesPlanningExcelReportDialogModelValidator : AbstractValidator<EmployeesTimesPlanningExcelReportDialogModel>
{
    private const int MaximumDaysPeriod = 31;

    public EmployeesTimesPlanningExcelReportDialogModelValidator()
    {
        RuleFor(data => data.FromDate)
            .NotEmpty().WithMessage(o => AppStrings.Validation_EnterDate);

        RuleFor(data => data.ToDate)
            .NotEmpty().WithMessage(o => AppStrings.Validation_EnterDate);

        RuleFor(data => data.FromDate)
            .Must((model, value) =>
            {
                var fromDate = model.FromDate;
                var toDate = model.ToDate;
                // A missing date also fails here, so an empty date yields this sequence message
                // alongside the NotEmpty one.
                return fromDate.HasValue && toDate.HasValue && fromDate <= toDate;
            })
            .WithMessage(o => AppStrings.Validation_InvalidDatesSequence);

        RuleFor(data => data.FromDate)
            .Must((model, value) =>
            {
                // Missing dates pass this rule so that only the other rules report them.
                if (!model.FromDate.HasValue || !model.ToDate.HasValue)
                {
                    return true;
                }

                var toDate = model.ToDate.Value;
                // Compares the difference in days: 1 Jan to 1 Feb is 31.0 and passes, while 1 Jan
                // to 2 Feb is 32.0 and fails.
                return toDate.Subtract(model.FromDate.Value).TotalDays <= MaximumDaysPeriod;
            })
            .WithMessage(o => string.Format(AppStrings.Validation_MaximumPeriodDays, MaximumDaysPeriod));
    }
}
