/*
 * Validates the edit dialog model: the contract type name must pass the shared string rules added
 * by AddValidateString and must not match the name of another contract type in the shared state.
 * The uniqueness rule fetches the entity list asynchronously each time it runs.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.Companies.Dialogs;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Companies;

namespace Zenrinia.Spa.Views.Components.Companies.ContractTypes
{
    public class ContractTypeEditDialogModelValidator : AbstractValidator<ContractTypeEditDialogModel>
    {
        readonly ContractTypesSharedStateService _contractTypesState;

        public ContractTypeEditDialogModelValidator(ContractTypesSharedStateService contractTypesState)
        {
            _contractTypesState = contractTypesState;

            RuleFor(data => data.ContractType.Name)
                .AddValidateString()
                .MustAsync(HasNoDuplicatedNameAsync)
                .WithMessage(AppStrings.Validation_NameAlreadyInUse);
        }

        async Task<bool> HasNoDuplicatedNameAsync(ContractTypeEditDialogModel model, string name, CancellationToken cancellationToken)
        {
            var contractTypes = await _contractTypesState.GetEntitiesAsync();
            // The entity's own Id is excluded, so keeping a name is allowed: editing Id 5 named
            // "Full" passes when only Id 5 is "Full", but fails if Id 7 is also "Full". Names are
            // compared with exact, case-sensitive equality.
            return !contractTypes.Any(o => o.Id != model.ContractType.Id && o.Name == model.ContractType.Name);
        }
    }
}
