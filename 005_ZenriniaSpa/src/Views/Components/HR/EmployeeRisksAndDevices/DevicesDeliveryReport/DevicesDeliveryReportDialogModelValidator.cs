/*
 * Checks the dialog's delivery date range: when both dates are set, the from date must not be
 * after the to date, and a missing date always passes.
 */
using FluentValidation;

using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeRisksAndDevices.DevicesDeliveryReport;

public class DevicesDeliveryReportDialogModelValidator : AbstractValidator<DevicesDeliveryReportDialogModel>
{
    public DevicesDeliveryReportDialogModelValidator()
    {
        RuleFor(data => data.FromDeliveryDate).Must((model, value) => {
            if (model.FromDeliveryDate != null && model.ToDeliveryDate != null)
            {
                // Equal dates pass, so a one-day range is valid.
                return model.FromDeliveryDate!.Value <= model.ToDeliveryDate!.Value;
            }
            return true;
        }).WithMessage(o => AppStrings.Validation_InvalidDatesSequence);
    }
}
