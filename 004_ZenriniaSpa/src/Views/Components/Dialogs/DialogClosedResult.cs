/*
 * How a dialog closed: cancelled or saved; Cancel is the default value.
 */
namespace Zenrinia.Spa.Views.Components.Dialogs; 

public enum DialogClosedResult {
    Cancel,

    Saved
}
