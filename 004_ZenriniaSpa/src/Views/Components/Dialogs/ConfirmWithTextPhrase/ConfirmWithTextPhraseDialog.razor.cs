/*
 * Shows a modal confirmation that stays unconfirmed until the user types a given phrase. Show
 * stores the phrase in a fresh model, along with the HTML description, the title and an optional
 * callback, then makes the dialog visible. After the next render, the confirmation text input gets
 * focus once. Confirming or cancelling hides the dialog first and then reports the result to the
 * callback, if one was given.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.Dialogs.ConfirmWithTextPhrase;

public partial class ConfirmWithTextPhraseDialog : ComponentBase
{
    private Action<DialogResult>? _closeCallback;
    private bool _defaultFocusSet;
    private string? _additionalHtmlDescription;
    [Inject] private IdProviderService IdProvider { get; set; } = null!;
    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;
    private bool IsVisible { get; set; }
    [Parameter] public string TitleOverride { get; set; } = string.Empty;
    [Parameter] public string Placeholder { get; set; } = AppStrings.ConfirmWithTextPhraseDialog_ConfirmationText;
    private string Title { get; set; } = string.Empty;
    private AsFluentValidator? Validator { get; set; }
    private ConfirmWithTextPhraseDialogModel Model { get; set; } = new ();

    /// <summary>
    /// Both strings are upper-cased with the current culture, so typing the phrase in any letter
    /// case enables OK. The typed text starts empty, so a non-empty phrase keeps OK disabled.
    /// </summary>
    private bool IsOkButtonEnabled => this.Model.ConfirmationPhrase.ToUpper() == this.Model.ConfirmationText.ToUpper();

    private bool HasAdditionalDescription => !string.IsNullOrWhiteSpace(_additionalHtmlDescription);

    /// <summary>
    /// The value is wrapped as raw markup without encoding, so the description passed to Show is
    /// inserted into the page as HTML.
    /// </summary>
    private MarkupString AdditionalDescription => new (_additionalHtmlDescription ?? string.Empty);

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        // Show clears this flag, so focus moves on the first render after each opening and not on
        // later renders.
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("confirmation-text"), false);
        }
    }

    private void ConfirmDialog()
    {
        CloseAndNotify(DialogResult.Ok);
    }

    private void CancelDialog()
    {
        Validator!.Context.IsModified();
        CloseAndNotify(DialogResult.Cancel);
    }

    private void CloseAndNotify(DialogResult result)
    {
        Hide();

        if (_closeCallback is null)
        {
            return;
        }

        _closeCallback(result);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    public void Show(string confirmationPhrase, string title, string additionalHtmlDescription, Action<DialogResult>? closeCallback = null)
    {
        // Both are reset so that OnAfterRender focuses the confirmation input again after this
        // opening.
        _defaultFocusSet = false;
        IdProvider.Reset();

        Model = new ConfirmWithTextPhraseDialogModel(confirmationPhrase);

        _additionalHtmlDescription = additionalHtmlDescription;

        Title = title;
        _closeCallback = closeCallback;

        IsVisible = true;

        StateHasChanged();
    }
}
