using FluentValidation;
using Zenrinia.Spa.Extensions;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentsManagement.DocumentEdit;

/// <summary>
/// A document needs a name of at most 100 characters, as its category does.
/// </summary>
public class DocumentEditDialogModelValidator : AbstractValidator<DocumentEditDialogModel>
{
    public DocumentEditDialogModelValidator()
    {
        RuleFor(data => data.Name).AddValidateString(true, 100);
    }
}
