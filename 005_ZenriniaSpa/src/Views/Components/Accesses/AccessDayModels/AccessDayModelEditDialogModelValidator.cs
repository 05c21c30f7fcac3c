using FluentValidation;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Accesses;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessDayModels;

/// <summary>
/// Requires a non-empty description that no other access day model already uses; the uniqueness
/// check runs only after the required check passes.
/// </summary>
public class AccessDayModelEditDialogModelValidator : AbstractValidator<AccessDayModelEditDialogModel>
{
    private readonly AccessDayModelsSharedStateService _accessDayModelsState;

    public AccessDayModelEditDialogModelValidator(AccessDayModelsSharedStateService accessDayModelsState)
    {
        _accessDayModelsState = accessDayModelsState;

        RuleFor(data => data.AccessDayModel.Description)
            .Cascade(CascadeMode.Stop)  // Se detiene la ejecución en la primera validación que falle.
            .NotEmpty()  // Primero, valida que el campo no esté vacío.
            .WithMessage(AppStrings.Validation_GenericFieldRequired)
            .MustAsync(HasNoDuplicatedDescription)  // Luego, valida que no haya otro elemento con la misma descripción, pero con distinto ID.
            .WithMessage(_ => AppStrings.Validation_DescriptionAlreadyInUse);
    }

    // Validador que verifica que no hay otro elemento con la misma descripción, pero con distinto ID.
    private async Task<bool> HasNoDuplicatedDescription(AccessDayModelEditDialogModel model, string description, CancellationToken a)
    {
        // Se vuelve a obtener directamente de la cache en caso de que cambie.
        var dataView = await _accessDayModelsState.GetEntitiesAsync();
        // The model being edited is excluded by its Id, so re-saving the same description passes.
        // The cache is read again on each check, and matching is exact and case-sensitive.
        return !dataView.Any(o => o.Id != model.AccessDayModel.Id && o.Description == model.AccessDayModel.Description);
    }
}
