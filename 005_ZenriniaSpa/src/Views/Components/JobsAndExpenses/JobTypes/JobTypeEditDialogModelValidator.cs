/*
 * Validates the job type edit dialog model with FluentValidation. The job type's name must pass
 * the shared string checks, and it must not match the name of any other job type held in the
 * shared job types state, which is looked up asynchronously.
 */
using FluentValidation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Commons.Util.Validation;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.JobTypes;

/// <summary>
/// Validation rules for <see cref="JobTypeEditDialogModel"/>.
/// </summary>
public class JobTypeEditDialogModelValidator : AbstractValidator<JobTypeEditDialogModel>
{
    #region Fields

    private readonly JobTypesSharedStateService _jobTypesState;

    #endregion

    #region Construction and initialization

    /// <summary>
    /// Constructor.
    /// </summary>
    public JobTypeEditDialogModelValidator(JobTypesSharedStateService jobTypesState)
    {
        _jobTypesState = jobTypesState;

        // The stop cascade means the async duplicate lookup runs only after the string checks have
        // passed.
        RuleFor(data => data.JobType.Name)
            .Cascade(CascadeMode.Stop)
            .AddValidateString()
            .MustAsync(HasNoDuplicatedNameAsync)
            .WithMessage(AppStrings.Validation_NameAlreadyInUse);
    }

    private async Task<bool> HasNoDuplicatedNameAsync(
        JobTypeEditDialogModel model,
        string code,
        CancellationToken cancellationToken)
    {
        var allEntities = await _jobTypesState.GetEntitiesAsync();

        // Skipping the entity with the same Id lets an edited job type keep its own name.
        return !allEntities.Any(
            o => o.Id != model.JobType.Id && UtilValidation.SameName(o.Name, model.JobType.Name));
    }

    #endregion
}
