/*
 * Validates the totalizer definition being edited. Its code and description must each pass the
 * string rule, and neither may match the code or description of another definition held in the
 * shared totalizer definitions state. Each uniqueness check reads the stored definitions from that
 * state every time it runs.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Computation.TotalizerDefinitions;

public class TotalizerDefinitionEditDialogModelValidator : AbstractValidator<TotalizerDefinitionEditDialogModel>
{
    private readonly TotalizerDefinitionsSharedStateService _totalizerDefinitionsState;

    public TotalizerDefinitionEditDialogModelValidator(
        TotalizerDefinitionsSharedStateService totalizerDefinitionsState)
    {
        _totalizerDefinitionsState = totalizerDefinitionsState;

        // Cascade Stop skips the uniqueness lookup when the string rule already fails, so the
        // field reports a single error and no state read happens.
        RuleFor(data => data.TotalizerDefinition.Code)
            .Cascade(CascadeMode.Stop)
            .AddValidateString(true, 30)
            .MustAsync(HasNoDuplicatedCodeAsync)
            .WithMessage(_ => AppStrings.Validation_CodeAlreadyInUse);

        RuleFor(data => data.TotalizerDefinition.Description)
            .Cascade(CascadeMode.Stop)
            .AddValidateString(true, 100)
            .MustAsync(HasNoDuplicatedDescriptionAsync)
            .WithMessage(_ => AppStrings.Validation_NameAlreadyInUse);
    }

    private async Task<bool> HasNoDuplicatedCodeAsync(TotalizerDefinitionEditDialogModel model, string code, CancellationToken _)
    {
        // The definition's own Id is excluded, so saving an edit with an unchanged code is not a
        // duplicate. A new definition (Id 0) is compared with every stored definition whose Id is
        // not 0. Whether two names match is decided by UtilValidation.SameName.
        return !(await _totalizerDefinitionsState.GetEntitiesAsync()).Any(o =>
            o.Id != model.TotalizerDefinition.Id && UtilValidation.SameName(o.Code, code));
    }

    private async Task<bool> HasNoDuplicatedDescriptionAsync(TotalizerDefinitionEditDialogModel model, string description, CancellationToken _)
    {
        // Uses the same own-Id exclusion as the code check, applied to the description.
        return !(await _totalizerDefinitionsState.GetEntitiesAsync()).Any(o => o.Id != model.TotalizerDefinition.Id && UtilValidation.SameName(o.Description, description));
    }
}
