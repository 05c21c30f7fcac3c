using FluentValidation;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Accesses;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessProfiles;

/// <summary>
/// Requires a non-empty description that no other access profile already uses; the uniqueness check
/// runs only after the required check passes.
/// </summary>
public class AccessProfileEditDialogModelValidator : AbstractValidator<AccessProfileEditDialogModel>
{
    private readonly AccessProfilesSharedStateService _accessProfilesState;

    public AccessProfileEditDialogModelValidator(AccessProfilesSharedStateService accessProfilesState)
    {
        _accessProfilesState = accessProfilesState;

        RuleFor(data => data.AccessProfile.Description)  // Hace referencia a la propiedad del objeto de entidad.
            .Cascade(CascadeMode.Stop)  // Se detiene la ejecución en la primera validación que falle.
            .NotEmpty()  // Primero, valida que el campo no esté vacío.
            .WithMessage(AppStrings.Validation_GenericFieldRequired)
            .MustAsync(HasNoDuplicatedDescription)  // Luego, valida que no haya otro elemento con la misma descripción, pero con distinto ID.
            .WithMessage(_ => AppStrings.Validation_DescriptionAlreadyInUse);
    }

    // Validador que verifica que no hay otro elemento con la misma descripción, pero con distinto ID.
    private async Task<bool> HasNoDuplicatedDescription(AccessProfileEditDialogModel model, string description, CancellationToken a)
    {
        // Se vuelve a obtener directamente de la cache en caso de que cambie.
        var dataView = await _accessProfilesState.GetEntitiesAsync();
        // The profile being edited is excluded by its Id, so saving it unchanged is allowed. A new
        // profile can only clash with a listed entry whose Id equals its own. Comparison is exact
        // and case-sensitive.
        return !dataView.Any(o => o.Id != model.AccessProfile.Id && o.Description == model.AccessProfile.Description);
    }
}
