/*
 * Validates the work-risk edit model. The name must pass the shared string checks and must not
 * match the name of any other work risk known to the shared state. Cascade Stop means the async
 * duplicate lookup runs only when the string checks pass.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.HR;

namespace Zenrinia.Spa.Views.Components.HR.WorkRisks;

public class WorkRiskEditDialogModelValidator : AbstractValidator<WorkRiskEditDialogModel>
{
    #region Fields

    private readonly WorkRisksSharedStateService _workRisksState;

    #endregion
    #region Constructor

    public WorkRiskEditDialogModelValidator(WorkRisksSharedStateService workRisksState)
    {
        _workRisksState = workRisksState;

        RuleFor(data => data.WorkRisk.Name)
            .Cascade(cascadeMode: CascadeMode.Stop)
            .AddValidateString(true, 100)
            .MustAsync(HasNoDuplicatedNameAsync)
            .WithMessage(AppStrings.Validation_NameAlreadyInUse);
    }

    #endregion

    /// <summary>
    /// Compares only model.WorkRisk.Name; the code argument is not read. For example, editing Id 5
    /// named "Noise" ignores entity 5, but entity 7 with the same name makes this false.
    /// </summary>
    private async Task<bool> HasNoDuplicatedNameAsync(WorkRiskEditDialogModel model, string code, CancellationToken cancellationToken)
    {
        var entities = await _workRisksState.GetEntitiesAsync();

        return !entities.Any(o =>

            // Compare with other entities, excluding the same (i.e. self.)
            o.Id != model.WorkRisk.Id &&

            // Compare the Name to verify conflict.
            UtilValidation.SameName(o.Name, model.WorkRisk.Name)
        );
    }
}
