/*
 * Validates the job-area edit dialog model: the name first goes through the shared string checks
 * (required, at most 100), and only if those pass is it checked against every job area loaded
 * through JobAreasSharedStateService for a clash.
 */
using FluentValidation;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Commons.Util.Validation;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.JobAreas;

public class JobAreaEditDialogModelValidator:AbstractValidator<JobAreaEditDialogModel> {
    private readonly JobAreasSharedStateService _jobAreasState;
    
    public JobAreaEditDialogModelValidator(JobAreasSharedStateService jobAreasState) {
        _jobAreasState = jobAreasState;
        RuleFor(data => data.JobArea.Name)
            .Cascade(CascadeMode.Stop)
            .AddValidateString(true, 100)
            .MustAsync(HasNoDuplicatedNameAsync)
            .WithMessage(data => Resources.AppStrings.Validation_NameAlreadyInUse);
    }

    /// <summary>
    /// The second argument is not used; the name is read from the model, and each run fetches the
    /// whole list of areas again.
    /// </summary>
    private async Task<bool> HasNoDuplicatedNameAsync(JobAreaEditDialogModel model, 
                                                        string code,
                                                      CancellationToken cancellationToken) {
        var all = await _jobAreasState.GetEntitiesAsync();
        // Excluding the area's own Id lets an existing area be saved under its unchanged name.
        return !all.Any(o => o.Id != model.JobArea.Id && o.Name.SameName(model.JobArea.Name));
    }
    
    
}
