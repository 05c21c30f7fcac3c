/*
 * Validates the job edit dialog model. The job name must first pass the shared string checks and
 * must then not match the name of any other job held in the shared jobs state.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Jobs;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.JobsAndExpenses;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.Jobs;

/// <summary>
/// Defines the validation instructions for the <see cref="JobEditDialogModel"/> view model.
/// </summary>
public class JobEditDialogModelValidator : AbstractValidator<JobEditDialogModel>
{
    private readonly JobsSharedStateService _jobsState;

    #region Constructor
    /// <summary>
    /// Creates a new instance of <see cref="JobEditDialogModelValidator"/>.
    /// </summary>
    public JobEditDialogModelValidator(JobsSharedStateService jobsState)
    {
        this._jobsState = jobsState;

        // Cascade Stop skips the async duplicate lookup when the basic string checks already
        // failed, so an invalid name never triggers a state fetch.
        this.RuleFor(data => data.Job.Name)
            .Cascade(CascadeMode.Stop)
            .AddValidateString()
            .MustAsync(this.HasNoDuplicatedNameAsync)
            .WithMessage(AppStrings.Validation_NameAlreadyInUse);
    }
    #endregion

    private async Task<bool> HasNoDuplicatedNameAsync(JobEditDialogModel model, string code, CancellationToken cancellationToken)
    {
        var all = await _jobsState.GetEntitiesAsync();
        // Jobs with the same Id are left out, so saving an existing job under its unchanged name
        // passes. A new job with Id 0 is compared with every job whose Id is not 0. SameName
        // decides what counts as equal.
        var hasDuplicatedName = all.Any(o => o.Id != model.Job.Id && UtilValidation.SameName(o.Name, model.Job.Name));
        return !hasDuplicatedName;
    }
}
