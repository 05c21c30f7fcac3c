/*
 * Shows and hides the planning time distribution export dialog. Show stores an optional callback
 * and makes the dialog visible. Confirm asks the embedded export component to write the file and
 * does not close the dialog or call the callback. Cancel hides the dialog and then passes Cancel
 * to the callback, if one was given.
 */
using System;
using System.Threading.Tasks;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Planning.Dialogs.ExportPlanningTimeDistribution;

public partial class ExportPlanningTimeDistributionDialog
{
    #region Fields

    private Func<DialogClosedResult, Task> _closedCallback;
 
    private bool IsVisible { get; set; }

    private ExportPlanningTimeDistributionComponent ExportPlanningTimeDistributionComponent { get; set; }

    #endregion

    #region Public methods

    public void Show(Func<DialogClosedResult, Task> closedCallback = null)
    {
        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }

    #endregion

    #region Private methods

    /// <summary>
    /// The task from ExportFileAsync is discarded, so this method returns before the export
    /// finishes.
    /// </summary>
    private void ConfirmDialog() => ExportPlanningTimeDistributionComponent.ExportFileAsync();

    private void CancelDialog() => CloseAndNotifyAsync(DialogClosedResult.Cancel);

    private async Task CloseAndNotifyAsync(DialogClosedResult result)
    {
        Hide();

        // Hide runs before this, so the dialog is already invisible when the callback runs.
        if (_closedCallback != null)
            await _closedCallback.Invoke(result);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }
    
    #endregion
}
