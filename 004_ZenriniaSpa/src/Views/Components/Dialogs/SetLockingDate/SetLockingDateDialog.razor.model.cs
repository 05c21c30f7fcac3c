/*
 * Defines the locking date dialog's model and the FluentValidation rules checked against it.
 */
using FluentValidation;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace Zenrinia.Spa.Views.Components.Dialogs.SetLockingDate;

public class SetLockingDateDialogModel
{
    public DateTime? CurrentLockingDate { get; set; }
    public DateTime? NewLockingDate { get; set; }

    public bool CanForceBackdate { get; set; }

    public bool ForceBackdate { get; set; }
}

public class SetLockingDateDialogModelValidator : AbstractValidator<SetLockingDateDialogModel>
{
    public SetLockingDateDialogModelValidator()
    {
        RuleFor(o => o.NewLockingDate).NotNull().WithMessage(_ => AppStrings.Validation_EnterDate);

        // Today is read on each validation, so the new date must lie strictly after the day five
        // years before the current day.
        RuleFor(o => o.NewLockingDate).GreaterThan(_ => UtilDateTime.Today.AddYears(-5))
            .WithMessage(_ => string.Format(AppStrings.Validation_DateLessThan, UtilDateTime.Today.AddYears(-5).ToShortDateString()));

        // The new date must be strictly later than the current one only when a current locking
        // date exists and backdating is not forced. Ticking ForceBackdate lifts this rule.
        When(
            o => o.CurrentLockingDate is not null && !o.ForceBackdate,
            () =>
            {
                RuleFor(o => o.NewLockingDate).GreaterThan(o => o.CurrentLockingDate)
                    .WithMessage(_ => AppStrings.Validation_NewLockingDateMustBeGreaterThanCurrent);
            });
    }
}
