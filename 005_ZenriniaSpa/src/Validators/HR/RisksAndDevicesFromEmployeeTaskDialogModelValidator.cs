/*
 * Requires IdSelectedEmployeeTasks to be non-empty, reporting the generic required-field message.
 * NotEmpty fails on null and, for a collection, on one with no items.
 */
using FluentValidation;

using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Components.HR.EmployeeRisksAndDevices;

namespace Zenrinia.Spa.Validators.HR
{
  /// <summary>
  /// Classe <see cref="RisksAndDevicesFromEmployeeTaskDialogModelValidator"/>
  /// </summary>
  public class RisksAndDevicesFromEmployeeTaskDialogModelValidator : AbstractValidator<RisksAndDevicesFromEmployeeTaskDialogModel>
  {
    public RisksAndDevicesFromEmployeeTaskDialogModelValidator()
    {
      RuleFor(data => data.IdSelectedEmployeeTasks).NotEmpty().WithMessage(o => AppStrings.Validation_GenericFieldRequired);
    }
  }
}
