/*
 * Requires the dialog's date to be present and not earlier than the user's data-visibility minimum
 * date fetched from the user facade. On failure the async check stores that minimum on the model,
 * and the error message reads it back from there.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Zenrinia.Spa.Facade.Application;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Reporting.Attendance
{
    public class DailyTimesheetReportDialogModelValidator : AbstractValidator<DailyTimesheetReportDialogModel>
    {
        private readonly IUserFacadeService _userFacadeService;

        public DailyTimesheetReportDialogModelValidator(IUserFacadeService userFacadeService)
        {
            _userFacadeService = userFacadeService;

                RuleFor(data => data.Date)
                .NotEmpty().WithMessage(o => AppStrings.Validation_EnterDate)
                .MustAsync(CheckMinimumDateAsync).WithMessage(o => string.Format(AppStrings.Validation_DateLessThan, o.MinimumAvailableDate!.Value));
        }

        /// <summary>
        /// With no minimum the date passes. A null value also passes here because the lifted
        /// comparison is false, which leaves the empty case to NotEmpty. A date one day before the
        /// minimum fails and records the minimum for the message.
        /// </summary>
        private async Task<bool> CheckMinimumDateAsync(DailyTimesheetReportDialogModel model, DateTime? value, CancellationToken _)
        {
            DateTime? visibilityDate = await _userFacadeService.GetDataVisibilityMinDateAsync();

            if (!visibilityDate.HasValue)
                return true;

            if (value < visibilityDate)
            {
                model.MinimumAvailableDate = visibilityDate;
                return false;
            }

            return true;
        }
    }
}
