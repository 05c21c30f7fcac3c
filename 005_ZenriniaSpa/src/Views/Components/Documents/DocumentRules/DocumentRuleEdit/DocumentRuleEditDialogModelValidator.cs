/*
 * Validates the dialog model's rule name. The name must pass the shared string checks and must not
 * match the name of another rule held in the shared rules state.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Docs;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Docs;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentRules.DocumentRuleEdit
{
    public class DocumentRuleEditDialogModelValidator : AbstractValidator<DocumentRuleEditDialogModel>
    {
        private readonly DocumentRulesSharedStateService _documentRulesState;

        public DocumentRuleEditDialogModelValidator(DocumentRulesSharedStateService documentRulesState)
        {
            _documentRulesState = documentRulesState;

            // The stop cascade skips the asynchronous duplicate lookup when the string checks
            // fail, so the rules list is never loaded for a name that is already rejected.
            RuleFor(data => data.DocumentRule.Name).Cascade(CascadeMode.Stop).AddValidateString(true)
                .MustAsync(HasNoDuplicatedNameAsync).WithMessage(AppStrings.Validation_NameAlreadyInUse);
        }

        private async Task<bool> HasNoDuplicatedNameAsync(DocumentRuleEditDialogModel model, string code, CancellationToken cancellationToken)
        {
            var documentRules = await _documentRulesState.GetEntitiesAsync();
            // Skipping the entry with the edited rule's Id lets a rule keep its own name. For
            // example, editing rule 5 named Invoices ignores rule 5 itself and fails only if
            // another rule's name counts as the same under SameName.
            var anyWithSameName = documentRules.Any(o => o.Id != model.DocumentRule.Id && UtilValidation.SameName(o.Name, model.DocumentRule.Name));

            return !anyWithSameName;
        }
    }
}
