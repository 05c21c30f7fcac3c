/*
 * Validates a sub-job's code and name against the sibling sub-jobs passed in with the model, not
 * against stored data.
 */
using FluentValidation;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.Extensions;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.Jobs.SubJobs;

public class SubJobEditDialogModelValidator:AbstractValidator<SubJobEditDialogModel> {
    public SubJobEditDialogModelValidator() {
        // With CascadeMode.Stop, the duplicate check runs only after the string checks pass, so
        // each field shows at most one message.
        RuleFor(data => data.Job.Code).Cascade(CascadeMode.Stop)
            .AddValidateString(true,
                30)
            .Must(HasNoDuplicatedCode)
            .WithMessage(data => Resources.AppStrings.Validation_CodeAlreadyInUse);

        RuleFor(data => data.Job.Name).Cascade(CascadeMode.Stop)
            .AddValidateString(true,
                100)
            .Must(HasNoDuplicatedName)
            .WithMessage(data => Resources.AppStrings.Validation_NameAlreadyInUse);
    }


    /// <summary>
    /// The comparison is exact (==). Skipping the item's own Id means that editing "A1" and keeping
    /// the same code does not count as a clash.
    /// </summary>
    private static bool HasNoDuplicatedCode(SubJobEditDialogModel model, string code) {
        return !model.CurrentSubJobs.Any(o => o.Id != model.Job.Id && o.Code == model.Job.Code);
    }

    /// <summary>
    /// The name check follows the same rule as the code check: an exact match on any sibling with a
    /// different Id fails.
    /// </summary>
    private static bool HasNoDuplicatedName(SubJobEditDialogModel model, string name) {
        return !model.CurrentSubJobs.Any(o => o.Id != model.Job.Id && o.Name == model.Job.Name);
    }
}
