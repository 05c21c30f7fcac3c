/*
 * A Blazor dialog for editing variable values grouped under validity start dates within a selected
 * year. Show loads the variables, validities and values, replaces the model with a fresh one and
 * only then makes the dialog visible. The panel buttons add a validity through a date dialog or
 * delete the selected one after a confirmation, and both edit only the model. Confirm sends the
 * model's collected changes in one RPC call and closes only when that succeeds, while Cancel asks
 * first if unsaved changes exist.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel;
using Gallerio.Zenrinia.DomainModel.Application;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Application.Variables;
using Zenrinia.Spa.Services.Application;

namespace Zenrinia.Spa.Views.Components.Application.VariableValues
{
    public partial class VariableValuesEditDialog : ComponentBase
    {
        #region Dependency injections

        [Inject] ILogger<VariableValuesEditDialog> Logger { get; set; }

        [Inject] IAppCommonsService AppCommons { get; set; }

        [Inject] VariablesSharedStateService VariablesState { get; set; }

        [Inject] IVariableRpc VariableRpc { get; set; }

        #endregion



        #region Fields and Properties

        private bool IsVisible { get; set; }

        private DateSelectionDialog DateSelectionDialog { get; set; }

        private VariableValuesEditDialogModel Model { get; set; } = new();

        #endregion



        #region Panel Events

        private void HandleAddNewVariablesValidityButtonClick()
        {
            // The proposed date starts as today, moves to the first day of the selected year when
            // today is in another year, and is overridden by the day after the latest existing
            // ValidFrom, so a latest validity on day 10 proposes day 11.
            DateTime date = UtilDateTime.Today;

            if (date.Year != Model.SelectedYear)
            {
                date = new DateTime(Model.SelectedYear, 1, 1);
            }

            IEnumerable<ValueLabelItem> validities = Model.SelectedYearSortedVariableValidities;

            if (validities.Any())
            {
                date = validities.Max(o => o.GetTag<VariablesValidity2>().ValidFrom);
                date = date.AddDays(1);
            }


            // The picker is bounded to the selected year, and the callback adds a validity only
            // when the user confirms with a date. StateHasChanged is needed because the model
            // changes inside a callback.
            DateTime minDate = new(Model.SelectedYear, 1, 1);
            DateTime maxDate = new(Model.SelectedYear, 12, 31);
            DateSelectionDialog?.Show(date, minDate, maxDate, AppStrings.Commons_ValidityDate, true, (res, dateSelected) =>
            {
                if (res == DialogResult.Ok && dateSelected.HasValue)
                {
                    Model.AddValidity(dateSelected.Value);
                    StateHasChanged();
                }
            });
        }


        private void HandleDeleteVariablesValidityButtonClick()
        {
            // With no validity selected the button does nothing and no confirmation appears.
            if (!Model.IdSelectedValidity.HasValue)
            {
                return;
            }

            AppCommons.GlobalDialogsState.ShowConfirm(AppStrings.ConfirmDeleteDialog_ConfirmDeleteOneItem, () =>
            {
                Model.DeleteSelectedValidity();
                StateHasChanged();
            });
        }


        private async void ConfirmDialog()
        {
            // The facade hands back any exception instead of throwing it, so a null result is the
            // only success signal.
            Exception exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(State.RequestedOperationType.Processing, async () =>
            {
                await SaveChangesAsync();
            });

            // On failure the dialog stays open, so the user's edits remain in the model.
            if (exception != null) { return; }

            CloseAndNotify(DialogClosedResult.Saved);
        }


        private void CancelDialog()
        {
            // When the model reports no changes, the dialog closes at once without a prompt.
            if (!Model.GetChanges().HasChanges)
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
            {
                CloseAndNotify(DialogClosedResult.Cancel);
            });
        }


        private async Task SaveChangesAsync()
        {
            VariablesChanges changes = Model.GetChanges();
            // Nothing is sent when there are no changes. Deletions, new validities and values go
            // together in a single call.
            if (!changes.HasChanges) { return; }

            await VariableRpc.SaveVariablesChangesAsync(changes.IdVariablesValiditiesToDelete, changes.VariablesValiditiesToCreate, changes.VariableValuesToSave);
        }

        #endregion



        #region Methods

        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
        }


        private void Hide()
        {
            // Clearing IsVisible and re-rendering is what hides the dialog.
            IsVisible = false;
            StateHasChanged();
        }


        private async Task PrepareDataAsync()
        {
            // Validities are fetched across the full default date range for the current companies
            // group, and values are then requested for exactly those validity ids.
            IReadOnlyList<Variable2> variables = await VariablesState.GetEntitiesAsync();

            IEnumerable<VariablesValidity2> variablesValidities = await VariableRpc.GetVariablesValiditiesAsync(AppCommons.AppContext.IdCompaniesGroup, StaticSettings.DefaultMinimumDate, new DateTime(StaticSettings.DefaultMaximumYear, 12, 31));
            IEnumerable<VariableValue2> variableValues = await VariableRpc.GetVariableValuesAsync(AppCommons.AppContext.IdCompaniesGroup, variablesValidities.Select(o => o.Id).ToArray());

            // A new model replaces the old one, so each load discards earlier edits and selection.
            Model = new VariableValuesEditDialogModel(AppCommons.AppContext.IdDomain, AppCommons.AppContext.IdCompaniesGroup, variables, variablesValidities, variableValues);
        }

        #endregion



        #region Methods exposed to outside

        /// <summary>
        /// Data is reloaded on every call before the dialog becomes visible.
        /// </summary>
        public async void Show()
        {
            try
            {
                await PrepareDataAsync();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Errore...");
                // The exception is logged and the method returns, so on failure IsVisible stays
                // false and the dialog is not shown.
                return;
            }

            IsVisible = true;
            StateHasChanged();
        }

        #endregion
    }
}
