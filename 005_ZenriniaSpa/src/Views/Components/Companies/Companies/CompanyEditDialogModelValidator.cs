/*
 * Validates the company edit model with FluentValidation. A companies group must be chosen, and
 * the name must pass the shared string checks and must not clash with any other company in the
 * shared state. The name rule uses CascadeMode.Stop, so the async duplicate lookup runs only for
 * names that already passed the string checks.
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

namespace Zenrinia.Spa.Views.Components.Companies.Companies
{
    public class CompanyEditDialogModelValidator : AbstractValidator<CompanyEditDialogModel>
    {
        private readonly CompaniesSharedStateService _companiesState;

        public CompanyEditDialogModelValidator(CompaniesSharedStateService companiesState)
        {
            _companiesState = companiesState;

            RuleFor(data => data.Company.IdCompaniesGroup).NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired);
            RuleFor(data => data.Company.Name).Cascade(CascadeMode.Stop).AddValidateString()
                .MustAsync(HasNoDuplicatedDescriptionAsync)
                .WithMessage(AppStrings.Validation_NameAlreadyInUse);
        }

        private async Task<bool> HasNoDuplicatedDescriptionAsync(CompanyEditDialogModel model, string name, CancellationToken cancellationToken)
        {
            IEnumerable<Company2> companies = await _companiesState.GetEntitiesAsync();

            // The company's own Id is skipped so that an existing company can be saved under its
            // current name. The comparison reads model.Company.Name instead of the name argument,
            // but both hold the same value here.
            return !companies.Any(o => o.Id != model.Company.Id
                && UtilValidation.SameName(o.Name, model.Company.Name));
        }
    }
}
