/*
 * Holds the visibility flags, texts and callbacks for three dialogs: a delete confirmation, a
 * generic confirm/deny prompt and a message dialog. A component can read one instance to decide
 * which dialog to show.
 */
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.State.Application.Data;

public record DialogsStateData
{
    // Confirm delete dialog
    public bool ConfirmDeleteDialogVisible { get; set; }
    /// <summary>
    /// Defaults to an empty array rather than null, so it can be enumerated without a null check.
    /// </summary>
    public string[] ConfirmDeleteItemNames { get; set; } = Array.Empty<string>();
    public string? ConfirmDeleteCustomMessage;
    /// <summary>
    /// Takes a bool outcome, unlike the generic dialog, which has separate parameterless confirmed
    /// and denied callbacks.
    /// </summary>
    public Action<bool>? DeleteConfirmCallback { get; set; }
    // Generic confirm dialog
    public bool ConfirmDialogVisible { get; set; }
    public string ConfirmDialogMessage { get; set; } = string.Empty;
    public Action? ConfirmedCallback { get; set; }
    public Action? DeniedCallback { get; set; }
    // Generic message dialog
    public bool MessageDialogVisible { get; set; }
    public string MessageDialogTitle { get; set; } = string.Empty;
    public string MessageDialogMessage { get; set; } = string.Empty;
    public MessageDialogType MessageDialogType { get; set; }
    public Action? MessageDialogCallback { get; set; }
}
