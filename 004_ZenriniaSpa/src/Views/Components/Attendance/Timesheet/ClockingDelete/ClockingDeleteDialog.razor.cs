/*
 * Shows a modal confirmation before a clocking is removed and reports the user's choice back to
 * the caller. Show stores the callback, picks the message and button labels from the clocking's
 * source, and then makes the dialog visible. BuildRenderTree renders nothing until Show has run.
 * Each of the three buttons goes through ConfirmDialog or CancelDialog into CloseAndNotifyAsync,
 * which hides the window and then passes Save, SaveAndCompute or Cancel to the stored callback.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.ClockingDelete;

public class ClockingDeleteDialog : ComponentBase
{
    [Inject]
    private ILogger<ClockingDeleteDialog> Logger { get; set; } = null!;

    /// <summary>
    /// Set by each Show call and kept until the next one replaces it; when null, the chosen result
    /// is simply not reported.
    /// </summary>
    private Action<DialogSaveComputeResult>? _closeCallback;

    private bool IsVisible { get; set; }
    private string ConfirmationMessage { get; set; } = string.Empty;

    private string SaveButtonLabel { get; set; } = string.Empty;
    private string SaveAndComputeButtonLabel { get; set; } = string.Empty;

    private void ConfirmDialog(bool compute)
    {
        // The compute flag is true only from the save-and-compute button, so it maps to
        // SaveAndCompute and the plain button maps to Save.
        var result = compute ? DialogSaveComputeResult.SaveAndCompute : DialogSaveComputeResult.Save;
        CloseAndNotifyAsync(result);
    }

    private void CancelDialog()
    {
        CloseAndNotifyAsync(DialogSaveComputeResult.Cancel);
    }

    private void CloseAndNotifyAsync(DialogSaveComputeResult result)
    {
        // Hiding comes first, so IsVisible is already false when the caller's callback runs.
        Hide();
        _closeCallback?.Invoke(result);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    public void Show(Gallerio.Zenrinia.DomainModel.Attendance.Clocking2 clocking, Action<DialogSaveComputeResult>? closeCallback = null)
    {
        Logger.LogInformation("Showing Clocking delete dialog.");
        _closeCallback = closeCallback;

        var clockingData = UtilAppLocalization.BuildClockingDescription(clocking);
        // Only Web-sourced clockings get the delete wording; a clocking from any other source gets
        // the hide message and the Hide / Hide-and-compute labels.
        if (clocking.Source == Gallerio.Zenrinia.DomainModel.Attendance.ClockingSourceType2.Web)
        {
            ConfirmationMessage = string.Format(AppStrings.ClockingDeleteDialog_DeleteClockingMessage, clockingData);
            SaveButtonLabel = AppStrings.Commons_Delete;
            SaveAndComputeButtonLabel = AppStrings.Commons_DeleteAndCompute;
        }
        else
        {
            ConfirmationMessage = string.Format(AppStrings.ClockingDeleteDialog_HideClockingMessage, clockingData);
            SaveButtonLabel = AppStrings.Commons_Hide;
            SaveAndComputeButtonLabel = AppStrings.Commons_HideAndCompute;
        }

        IsVisible = true;
        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // While hidden, the window is left out of the render tree entirely rather than rendered
        // with Visible false.
        if (!IsVisible) return;

        builder.OpenComponent<TelerikWindow>(0);
        builder.AddAttribute(1, "Width", "350px");
        builder.AddAttribute(2, "Modal", true);
        builder.AddAttribute(3, "Class", "clocking-delete-dialog");
        builder.AddAttribute(4, "Visible", IsVisible);
        // If the window changes its own visibility, only the flag is updated; no result reaches
        // the close callback on this path.
        builder.AddAttribute(5, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => IsVisible = value));
        builder.AddAttribute(6, "WindowTitle", new RenderFragment(title => title.AddContent(0, AppStrings.Commons_ConfirmationRequest)));
        builder.AddAttribute(7, "WindowContent", new RenderFragment(BuildContent));
        builder.CloseComponent();
    }

    private void BuildContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "clocking-delete-dialog__confirmation-message");
        builder.AddContent(2, ConfirmationMessage);
        builder.CloseElement();

        builder.OpenComponent<SaveComputeWindowButtons>(3);
        // Each lambda captures which confirm path the button takes, so ConfirmDialog receives
        // false here and true for the save-and-compute button.
        builder.AddAttribute(4, "OnClickSave", EventCallback.Factory.Create(this, () => ConfirmDialog(false)));
        builder.AddAttribute(5, "SaveButtonLabel", SaveButtonLabel);
        builder.AddAttribute(6, "OnClickSaveAndCompute", EventCallback.Factory.Create(this, () => ConfirmDialog(true)));
        builder.AddAttribute(7, "SaveAndComputeButtonLabel", SaveAndComputeButtonLabel);
        builder.AddAttribute(8, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        builder.CloseComponent();
    }
}
