/*
 * Message dialog severity: information, warning or error.
 */
namespace Zenrinia.Spa.Views.Components.Dialogs; 

public enum MessageDialogType {
    Information,

    Warning,

    Error
}
