/*
 * Checks that the weekly timesheet report's in-week date is filled in and not earlier than the
 * current user's data visibility minimum date, which is fetched asynchronously. When the date is
 * too early, the check stores that minimum on the model so the failure message can show it.
 */
using FluentValidation;
using System;
using System.Threading;
using System.Threading.Tasks;
using Zenrinia.Spa.Facade.Application;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Reporting.Attendance
{
    public class WeeklyTimesheetReportDialogModelValidator : AbstractValidator<WeeklyTimesheetReportDialogModel>
    {
        private readonly IUserFacadeService _userFacadeService;
        
        public WeeklyTimesheetReportDialogModelValidator(IUserFacadeService userFacadeService)
        {
            _userFacadeService = userFacadeService;
            
            RuleFor(data => data.InWeekDate)
                .NotEmpty()
                .WithMessage(o => AppStrings.Validation_EnterDate)
                .MustAsync(async (model, value, cancellationToken) => await CheckMinimumDateAsync(model, value, cancellationToken))
                .WithMessage(o => string.Format(AppStrings.Validation_DateLessThan, o.MinimumAvailableDate!.Value));
        }

        private async Task<bool> CheckMinimumDateAsync(
            WeeklyTimesheetReportDialogModel model,
            DateTime? value,
            CancellationToken cancellationToken)
        {
            // The minimum is fetched on each validation run; with no value the user has no lower
            // bound, so any date passes.
            var userMinDate = await _userFacadeService.GetDataVisibilityMinDateAsync();
            if (!userMinDate.HasValue)
            {
                return true;
            }

            // With a null value the lifted comparison is false, so this check passes.
            if (value < userMinDate)
            {
                // The failure message reads this with a null-forgiving operator, so it must be set
                // before returning false.
                model.MinimumAvailableDate = userMinDate;
                return false;
            }
            
            return true;
        }
    }
}
