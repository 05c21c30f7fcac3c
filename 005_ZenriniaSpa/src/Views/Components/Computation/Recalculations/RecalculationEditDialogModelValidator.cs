/*
 * Checks the recalculation edit form's description. It must pass the string rules added by
 * AddValidateString, and then must not match any other recalculation's description held in the
 * shared recalculations state. With CascadeMode.Stop, the async duplicate lookup runs only after
 * the earlier rules pass.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Recalculations;

namespace Zenrinia.Spa.Views.Components.Computation.Recalculations {
    public class RecalculationEditDialogModelValidator : AbstractValidator<RecalculationEditDialogModel> {
        private readonly RecalculationsSharedStateService _recalculationsState;

        public RecalculationEditDialogModelValidator(RecalculationsSharedStateService recalculationsState) {
            _recalculationsState = recalculationsState;

            RuleFor(data => data.Recalculation.Description)
                .Cascade(CascadeMode.Stop)
                .AddValidateString()
                .MustAsync(HasNoDuplicatedNameAsync)
                .WithMessage((o) => AppStrings.Validation_NameAlreadyInUse);
        }

        private async Task<bool> HasNoDuplicatedNameAsync(RecalculationEditDialogModel model, string value, CancellationToken cancellationToken) {
            var recalculations = await _recalculationsState.GetEntitiesAsync();

            // The Id check skips the record being edited. For example, editing Id 5 without
            // changing its description does not count as a duplicate of itself. Names are compared
            // with UtilValidation.SameName.
            return !recalculations.Any(o =>
                o.Id != model.Recalculation.Id
                    && UtilValidation.SameName(o.Description, model.Recalculation.Description)
            );
        }
    }
}
