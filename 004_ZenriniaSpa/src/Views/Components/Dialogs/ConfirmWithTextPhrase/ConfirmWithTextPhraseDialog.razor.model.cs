// ReSharper disable UnusedAutoPropertyAccessor.Global
namespace Zenrinia.Spa.Views.Components.Dialogs.ConfirmWithTextPhrase;

/// <summary>
/// Holds the phrase the user must repeat and the text typed so far. Both start empty rather than
/// null, which the dialog's upper-case comparison needs.
/// </summary>
public class ConfirmWithTextPhraseDialogModel
{
    public string ConfirmationPhrase { get; set; } = string.Empty;

    public string ConfirmationText { get; set; } = string.Empty;

    public ConfirmWithTextPhraseDialogModel()
    {
    }

    public ConfirmWithTextPhraseDialogModel(string confirmationPhrase)
    {
        this.ConfirmationPhrase = confirmationPhrase;
    }
}
