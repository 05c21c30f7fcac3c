using FluentValidation;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Model.Reporting.CoursesPerformed;

/// <summary>
/// The period may not end before it starts, as in the other period reports.
/// </summary>
public class CoursesPerformedReportDialogModelValidator : AbstractValidator<CoursesPerformedReportDialogModel>
{
    public CoursesPerformedReportDialogModelValidator()
    {
        RuleFor(data => data.FromDate).LessThanOrEqualTo(data => data.ToDate)
            .WithMessage(o => AppStrings.Validation_InvalidDatesSequence);
    }
}
