/*
 * Holds the FluentValidation rules for the edit dialog's model. The name goes through
 * AddValidateString with arguments true and 100, and it must not match another cost centre's name.
 * The duplicate check loads the entities from the shared state service and skips the entry with
 * the same Id, so saving an existing one under its own name passes. UtilValidation.SameName
 * decides what counts as the same name.
 */
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Commons.Util.Validation;
using FluentValidation;

namespace Zenrinia.Spa.Views.Components.Companies.CostCenters
{
    public class CostCenterEditDialogModelValidator : AbstractValidator<CostCenterEditDialogModel>
    {
        private readonly CostCentersSharedStateService _costCentersState;

        public CostCenterEditDialogModelValidator(CostCentersSharedStateService costCentersState)
        {
            _costCentersState = costCentersState;

            RuleFor(data => data.CostCenter.Name)
                .AddValidateString(true, 100)
                .MustAsync(HasNoDuplicatedNameAsync)
                .WithMessage(AppStrings.Validation_NameAlreadyInUse);
        }

        private async Task<bool> HasNoDuplicatedNameAsync(CostCenterEditDialogModel model, string name, CancellationToken cancellationToken)
        {
            var items = await _costCentersState.GetEntitiesAsync();

            return !items.Any(o =>
                o.Id != model.CostCenter.Id &&
                UtilValidation.SameName(o.Name, model.CostCenter.Name));
        }
    }
}
