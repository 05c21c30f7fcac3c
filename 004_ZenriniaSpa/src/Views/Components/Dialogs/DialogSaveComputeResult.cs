/*
 * Dialog outcome: cancel, save, or save and then compute.
 */
namespace Zenrinia.Spa.Views.Components.Dialogs;

public enum DialogSaveComputeResult {
    Cancel,
    
    Save,
    
    SaveAndCompute
}
