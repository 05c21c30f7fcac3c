/*
 * Lets the user check several planning units in a tree and hands the checked ids to a callback
 * given to Show. Show stores the callback, clears the selection warning and reveals the dialog.
 * Confirm goes ahead only when a unit is checked; otherwise it shows the warning and the dialog
 * stays open. Cancel skips that check. Both paths hide the dialog before invoking the callback.
 */
using System;
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Planning.PlanningUnits.PlanningUnitsTreeComponent;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningUnits.PlanningUnitSelection
{
    public partial class MultiplePlanningUnitsSelectionDialog : ComponentBase
    {
        private bool IsVisible { get; set; }
        private Action<DialogClosedResult, long[]> _closedCallback;
        private PlanningUnitsTree PlanningUnitsTree { get; set; }
        private bool SelectionWarningVisible { get; set; }

        private void ConfirmDialog()
        {
            if (!Validate())
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        }

        private bool Validate()
        {
            // With no tree the length is null, which differs from 0, so validation succeeds.
            if (PlanningUnitsTree?.GetCheckedPlanningUnitsIds().Length != 0)
            {
                return true;
            }

            SelectionWarningVisible = true;
            StateHasChanged();
            return false;
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            // The ids are read after hiding and are also sent on cancel; a missing tree yields an
            // empty array.
            long[] selectedIdsPlanningUnits = PlanningUnitsTree?.GetCheckedPlanningUnitsIds() ?? Array.Empty<long>();
            _closedCallback?.Invoke(result, selectedIdsPlanningUnits);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        public void Show(Action<DialogClosedResult, long[]> closedCallback = null)
        {
            _closedCallback = closedCallback;
            SelectionWarningVisible = false;
            IsVisible = true;
            StateHasChanged();
        }
    }
}
