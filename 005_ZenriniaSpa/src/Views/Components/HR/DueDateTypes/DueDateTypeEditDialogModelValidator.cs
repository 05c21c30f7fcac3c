using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.HR;

namespace Zenrinia.Spa.Views.Components.HR.DueDateTypes
{
    public class DueDateTypeEditDialogModelValidator : AbstractValidator<DueDateTypeEditDialogModel>
    {
        private readonly DueDateTypesSharedStateService _dueDateTypesState;

        public DueDateTypeEditDialogModelValidator(DueDateTypesSharedStateService dueDateTypesState)
        {
            _dueDateTypesState = dueDateTypesState;
            RuleFor(data => data.DueDateType.Name)
                // Dejar que el primer error encontrado para el campo pare la cadena de validaciones.
                // De lo contrario, se acumularán 3 errores que no son deseado en este caso, ya que diría que el
                // nombre no está informado, que tiene más de 250 caracteres, y luego que el mismo ya existe.
                .Cascade(CascadeMode.Stop)
                .AddValidateString(true, 250)
                .MustAsync(HasNoDuplicatedNameAsync)
                .WithMessage(AppStrings.Validation_NameAlreadyInUse);
        }

        private async Task<bool> HasNoDuplicatedNameAsync(DueDateTypeEditDialogModel model, string code, CancellationToken cancellationToken)
        {
            // Compares against the cached shared list, so names saved elsewhere since it was
            // loaded are not seen.
            var dueDateTypes = await _dueDateTypesState.GetEntitiesAsync();
            // The entity's own Id is excluded so renaming to its current name is not reported as a
            // duplicate; the code argument goes unused and the model's name is compared instead.
            return dueDateTypes.Any(o => o.Id != model.DueDateType.Id && UtilValidation.SameName(o.Name, model.DueDateType.Name)) == false;
        }
    }
}
