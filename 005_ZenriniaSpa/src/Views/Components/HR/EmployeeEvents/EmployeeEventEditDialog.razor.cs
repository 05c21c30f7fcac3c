/*
 * Code-behind for a modal dialog that edits one employee event. Show loads the event categories,
 * builds a fresh Model, stores an optional per-call callback and makes the dialog visible. After
 * that render, the category input gets focus. Confirm validates the form, saves through the shared
 * state service and closes. Cancel asks before dropping edits. Every close goes through
 * CloseAndNotify, which hides the dialog and reports the result and the event to both the Closed
 * parameter and the per-call callback.
 */
using Telerik.Blazor.Components;
using MicrosoftAspNetComponents = Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Application.Dialogs;
using Zenrinia.Spa.Views.Components.Controls;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeEvents
{
    public partial class EmployeeEventEditDialog
    {
        /// <summary>
        /// Callback passed to the latest Show call. It is replaced on each Show and is invoked
        /// after the Closed parameter.
        /// </summary>
        private Action<DialogClosedResult, EmployeeEvent2> _closedCallback;
        /// <summary>
        /// Show clears this flag, so the focus step runs again after each opening and not only on
        /// the component's first render.
        /// </summary>
        private bool _defaultFocusSet = false;

        [MicrosoftAspNetComponents.Inject] private IAppCommonsService AppCommons { get; set; }
        [MicrosoftAspNetComponents.Inject] private IdProviderService IdProvider { get; set; }
        [MicrosoftAspNetComponents.Inject] private ICommonsJsInterop CommonsJs { get; set; }
        [MicrosoftAspNetComponents.Inject] private EmployeeEventsSharedStateService EmployeeEventsState { get; set; }
        [MicrosoftAspNetComponents.Inject] private EmployeeEventsCategoriesSharedStateService EmployeeEventsCategoriesState { get; set; }

        [MicrosoftAspNetComponents.Parameter] public Action<DialogClosedResult, EmployeeEvent2> Closed { get; set; }

        private bool IsVisible { get; set; } = false;

        private AsFluentValidator Validator { get; set; }

        private AttachmentsManagementDialog AttachmentsManagementDialog { get; set; }


        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            // OnAfterRender runs after every render, so this flag limits the focus call to the
            // first render after Show.
            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                // Builds a CSS id selector by prefixing '#' to the id that IdProvider returns for
                // the category key.
                CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("id-event-category")}", true);
            }
        }

        private async void ConfirmDialog()
        {
            // An invalid form returns here and leaves the dialog open with its messages shown.
            if (Validator.Context.Validate() == false)
            {
                return;
            }

            // The save runs inside the facade wrapper. When it hands back a non-null error, the
            // dialog stays open so the user can retry.
            var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.Processing,
                async () =>
                {
                    var savedEmployeeEvents = await EmployeeEventsState.SaveEntityAsync(Model.EmployeeEvent);
                    // Copies the stored id back into the edited object. A new event (Id 0) then
                    // leaves with its real id, and both callbacks receive that id.
                    Model.EmployeeEvent.Id = savedEmployeeEvents.Id;
                }
            );

            if (error != null)
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // If nothing was edited, the dialog closes at once with Cancel and asks nothing.
            if (Validator.Context.IsModified() == false)
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            // Only the confirm action is given, and it closes with Cancel. No action is passed for
            // the other choice, so the dialog stays open with its edits.
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
                () => CloseAndNotify(DialogClosedResult.Cancel),
                null
            );
        }

        private async void HandleAttachmentsButtonClicked()
        {
            var category = Model.EmployeeEventCategories
                .Where(o => Model.EmployeeEvent.IdEmployeeEventsCategory == o.Value)
                .Select(o => o.Label)
                .SingleOrDefault() ?? string.Empty;

            if (string.IsNullOrWhiteSpace(category) == false)
            {
                category += " - ";
            }

            category += Model.EmployeeEvent.Id.ToString();

            // Attachments are keyed by the event id as text, together with the EmployeeEvent
            // target type and the domain, company and group of the app context.
            var idEntity = Model.EmployeeEvent.Id.ToString();
            var title = $"{DataStrings.EmployeeEvent} '{Model.EmployeeEvent.Description}'";

            await AttachmentsManagementDialog.ShowAsync(
                AppCommons.AppContext.IdDomain,
                AppCommons.AppContext.IdCompany,
                AppCommons.AppContext.IdCompaniesGroup,
                idEntity,
                AttachmentTargetType.EmployeeEvent,
                title
            );
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            // Hides first, so the dialog is already closed when the callbacks run.
            Hide();

            Closed?.Invoke(result, Model.EmployeeEvent);
            _closedCallback?.Invoke(result, Model.EmployeeEvent);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// The method is async void, so callers can't await it. Model is replaced and the dialog
        /// shown only after the categories have loaded.
        /// </summary>
        public async void Show(EmployeeEvent2 employeeEvent, Action<DialogClosedResult, EmployeeEvent2> closedCallback = null)
        {
            _defaultFocusSet = false;
            // Clears the ids handed out by IdProvider before this opening renders.
            IdProvider.Reset();

            var employeeEventCategories = await EmployeeEventsCategoriesState.GetEntitiesAsync();
            Model = new EmployeeEventEditDialogModel(employeeEvent, employeeEventCategories);

            _closedCallback = closedCallback;

            IsVisible = true;
            StateHasChanged();
        }
    }
}
