/*
 * Blazor modal dialog for editing a single holiday. Show resets the focus flag and the id
 * provider, loads employee categories, builds a fresh model around the given holiday, stores the
 * close callback and makes the dialog visible. Confirm recomputes the date from the recurrence
 * option, validates and saves through the shared holiday state. It closes with Saved only if that
 * operation reports no error. Cancel closes at once when nothing was modified, and otherwise
 * closes only from inside the unsaved-changes confirmation. Closing always hides the dialog first
 * and then hands the model's holiday to the stored callback.
 */
using System;
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Views.Components.Attendance.Holidays
{
    public partial class HolidayEditDialog : ComponentBase
    {
        [Inject]
        private ApplicationStateFacadeService ApplicationStateFacade { get; set; } = null!;
        [Inject]
        private IdProviderService IdProvider { get; set; } = null!;
        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; } = null!;
        [Inject]
        private HolidaysSharedStateService HolidaysState { get; set; } = null!;
        [Inject]
        private EmployeeCategoriesSharedStateService EmployeeCategoriesState { get; set; } = null!;
        [Inject]
        private GlobalDialogsStateService GlobalDialogsState { get; set; } = null!;

        /// <summary>
        /// Placeholder with an empty holiday and no categories, so Model is never null before Show
        /// replaces it.
        /// </summary>
        private HolidayEditDialogModel Model { get; set; } = new(new Holiday2(), Array.Empty<LongValueLabel>());

        private Action<DialogClosedResult, Holiday2>? _closedCallback;
        private bool IsVisible { get; set; }
        private AsFluentValidator Validator { get; set; } = null!;
        /// <summary>
        /// Makes the initial focus happen once per Show; Show clears it again.
        /// </summary>
        private bool _defaultFocusSet;


        /// <summary>
        /// Establece el foco inicial en la descripción la primera vez que se renderiza tras mostrar la ventana.
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);
            // OnAfterRender runs after every render, so without this flag focus would be pulled
            // back to the description on each re-render.
            if (_defaultFocusSet) return;
            _defaultFocusSet = true;

            var description = IdProvider.GetId("description");
            CommonsJs.FocusInputFromBlazor($"#{description}", true);
        }

        private async void ConfirmDialog()
        {
            //Actualiza la fecha de festivo dependiendo de si es recurrente o móvil
            Model.Holiday.UpdateDatePerRecurrenceOption();

            if (!Validator.Context.Validate()) return;

            // A non-null result means the save failed; the dialog then stays open and the callback
            // is not invoked.
            var errorOperation = await ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.Processing, async () =>
                {
                    await HolidaysState.SaveEntityAsync(Model.Holiday);
                });
            if (errorOperation != null) return;

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // With no modifications the dialog closes at once; otherwise it closes only inside the
            // confirmation's callback.
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
            {
                CloseAndNotify(DialogClosedResult.Cancel);
            });
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            // Model.Holiday is the same instance passed to Show, so on Cancel the caller receives
            // it with any unsaved edits applied.
            _closedCallback?.Invoke(result, Model.Holiday);
        }


        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// Muestra un DIV modal
        /// </summary>
        public async void Show(Holiday2 holiday, Action<DialogClosedResult, Holiday2>? closedCallback = null)
        {
            // Clearing the flag makes the next render focus the description again.
            _defaultFocusSet = false;
            IdProvider.Reset();
            // Awaited before the model is built and the dialog shown, so the categories are
            // already set when it becomes visible.
            var employeeCategories = await EmployeeCategoriesState.GetEmployeeCategoriesSpacedItemsAsync();
            Model = new HolidayEditDialogModel(holiday, employeeCategories);
            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }

    }
}
