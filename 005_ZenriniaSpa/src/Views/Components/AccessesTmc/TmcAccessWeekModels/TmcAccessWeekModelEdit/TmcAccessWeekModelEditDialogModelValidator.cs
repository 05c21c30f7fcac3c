/*
 * Validates the dialog model's name. It applies the string rules with a 100-character limit and
 * then checks it against the names already known to the shared state service. Cascade Stop skips
 * the async duplicate check, and its fetch of entities, whenever a string rule has already failed.
 */
using FluentValidation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.AccessesTmc;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Zenrinia.Commons.Util.Validation;

namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessWeekModels.TmcAccessWeekModelEdit;

public class TmcAccessWeekModelEditDialogModelValidator : AbstractValidator<TmcAccessWeekModelEditDialogModel>
{
    private readonly TmcAccessWeekModelsSharedStateService _tmcAccessWeekModelsState;

    public TmcAccessWeekModelEditDialogModelValidator(TmcAccessWeekModelsSharedStateService tmcAccessWeekModelsState)
    {
        _tmcAccessWeekModelsState = tmcAccessWeekModelsState;
        RuleFor(data => data.TmcAccessWeekModel.Name).Cascade(CascadeMode.Stop)
                                                     .AddValidateString(true, maxLength: 100)
                                                     .MustAsync(HasNoDuplicatedNameAsync).WithMessage(AppStrings.Validation_NameAlreadyInUse);
    }

    /// <summary>
    /// An entity counts as a duplicate only if its Id differs and UtilValidation.SameName matches.
    /// An existing model that keeps its own name passes, while a new one with Id 0 is compared
    /// against every loaded entity.
    /// </summary>
    private async Task<bool> HasNoDuplicatedNameAsync(TmcAccessWeekModelEditDialogModel      model,
                                                      string                                 code,
                                                      CancellationToken                      cancellationToken) =>
        !(await _tmcAccessWeekModelsState.GetEntitiesAsync())
            .Any(o => o.Id != model.TmcAccessWeekModel.Id && UtilValidation.SameName(o.Name, model.TmcAccessWeekModel.Name));
}
