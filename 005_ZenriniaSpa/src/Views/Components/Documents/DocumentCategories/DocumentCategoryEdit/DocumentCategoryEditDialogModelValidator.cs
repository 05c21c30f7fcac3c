/*
 * Validates the category edit dialog's name with shared string checks and a 100-character limit.
 * It then compares the name against the category list from the shared state service, failing when
 * another category already uses it.
 */
using FluentValidation;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Docs;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentCategories.DocumentCategoryEdit
{
    public class DocumentCategoryEditDialogModelValidator : AbstractValidator<DocumentCategoryEditDialogModel>
    {
        private readonly DocumentCategoriesSharedStateService _documentCategoriesState;
        public DocumentCategoryEditDialogModelValidator(DocumentCategoriesSharedStateService documentCategoriesState)
        {
            _documentCategoriesState = documentCategoriesState;

            // The async duplicate check runs as part of this rule chain and reports the
            // name-in-use message when it fails.
            RuleFor(data => data.DocumentCategory.Name).AddValidateString(maxLength: 100).MustAsync(HasNoDuplicatedNameAsync).WithMessage(AppStrings.Validation_NameAlreadyInUse);
        }

        private async Task<bool> HasNoDuplicatedNameAsync(DocumentCategoryEditDialogModel model, string? code, CancellationToken cancellationToken)
        {
            var entities = await _documentCategoriesState.GetEntitiesAsync();
            // Skipping the category's own Id lets an edit keep its current name. For example,
            // saving category 5 as "Invoices" fails only if a category with a different Id has a
            // name that UtilValidation.SameName treats as equal.
            return !entities.Any(o => o.Id != model.DocumentCategory.Id && UtilValidation.SameName(o.Name, model.DocumentCategory.Name));
        }
    }
}
