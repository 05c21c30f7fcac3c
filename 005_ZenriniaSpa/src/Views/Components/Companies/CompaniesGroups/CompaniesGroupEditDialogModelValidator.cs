/*
 * Validates the companies group edit model. The name must pass the shared string checks and must
 * not match, according to UtilValidation.SameName, the name of any other group held in the shared
 * state. Unlike the company name rule, this rule sets no cascade mode.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Companies;

namespace Zenrinia.Spa.Views.Components.Companies.CompaniesGroups
{
    public class CompaniesGroupEditDialogModelValidator : AbstractValidator<CompaniesGroupEditDialogModel>
    {
        private readonly CompaniesGroupsSharedStateService _companiesGroupsState;

        public CompaniesGroupEditDialogModelValidator(CompaniesGroupsSharedStateService companiesGroupsState)
        {
            _companiesGroupsState = companiesGroupsState;

            RuleFor(data => data.CompaniesGroup.Name).AddValidateString()
                .MustAsync(HasNoDuplicatedNameAsync)
                .WithMessage(AppStrings.Validation_NameAlreadyInUse);
        }

        private async Task<bool> HasNoDuplicatedNameAsync(CompaniesGroupEditDialogModel model, string name, CancellationToken cancellationToken)
        {
            IEnumerable<CompaniesGroup2> companies = await _companiesGroupsState.GetEntitiesAsync();

            // Excluding the group's own Id lets an existing group keep its name. A new group with
            // Id zero is checked against every stored group whose Id is not zero.
            return !companies.Any(o => o.Id != model.CompaniesGroup.Id
                && UtilValidation.SameName(o.Name, model.CompaniesGroup.Name));
        }
    }
}
