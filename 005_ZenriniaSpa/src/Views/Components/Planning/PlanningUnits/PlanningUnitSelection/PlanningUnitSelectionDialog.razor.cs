/*
 * Lets the user pick one planning unit from a tree. Show stores a callback and reveals the dialog.
 * Confirm and cancel both hide it and send the result with the tree's selected id. Nothing is
 * validated, so confirm may report no selection.
 */
using System;
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Planning.PlanningUnits.PlanningUnitsTreeComponent;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningUnits.PlanningUnitSelection
{
    public partial class PlanningUnitSelectionDialog : ComponentBase
    {
        private bool IsVisible { get; set; }
        private Action<DialogClosedResult, long?> _closedCallback;
        private PlanningUnitsTree PlanningUnitsTree { get; set; }

        private void ConfirmDialog()
        {
            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            long? selectedIdPlanningUnit = PlanningUnitsTree.GetSelectedIdPlanningUnit();
            
            // Ids below 1, such as 0 or -1, become null; a null id compares false and stays null.
            if (selectedIdPlanningUnit < 1)
            {
                selectedIdPlanningUnit = null;
            }
            _closedCallback?.Invoke(result, selectedIdPlanningUnit);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        public void Show(Action<DialogClosedResult, long?> closedCallback = null)
        {
            // A later Show replaces any earlier callback; passing none means closing notifies
            // nobody.
            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }
    }
}
