/*
 * Shows a modal window for changing the company's attendance closing date and employee-requests
 * closing date. Show loads the company from the shared companies state and wraps it in a fresh
 * ClosingDatesEditDialogModel. It also reads the feature toggle that decides whether the
 * attendance section appears, then makes the window visible. BuildRenderTree and its helpers bind
 * the inputs to that model and capture the validator component. ConfirmDialog validates the form,
 * writes the non-null new dates into the company, saves it and closes. CancelDialog closes
 * directly or after a confirmation prompt, and both paths report the outcome through the callback
 * stored by Show.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Companies;
using System;
using System.Linq.Expressions;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.ClosingDates
{
    public class ClosingDatesEditDialog : ComponentBase
    {
        [Inject]
        private IAppCommonsService AppCommons { get; set; } = null;

        [Inject]
        private IdProviderService IdProvider { get; set; } = null;

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; } = null;

        [Inject]
        private CompaniesSharedStateService CompaniesState { get; set; } = null;

         // ---------------------------------------------------------------------

        private bool                                    IsVisible                           { get; set; } = false;
        /// <summary>
        /// Starts as a model over an empty Company2 so property reads never hit null before the
        /// first Show, which replaces it with one wrapping the real company.
        /// </summary>
        private ClosingDatesEditDialogModel             Model                               { get; set; } = new ClosingDatesEditDialogModel();
        /// <summary>
        /// Stays null until RenderForms captures the rendered validator component, so ConfirmDialog
        /// and CancelDialog depend on the form having been rendered at least once.
        /// </summary>
        private AsFluentValidator                       Validator                           { get; set; } = null;

        /// <summary>
        /// Read from the feature toggle on each Show; it gates the attendance fieldset and picks
        /// the window width.
        /// </summary>
        private bool                                    AttendancePeriodClosingAvailable    { get; set; } = false;

        /// <summary>
        /// Set by Show and invoked by CloseAndNotify; null means the caller does not want the
        /// result.
        /// </summary>
        private Action<DialogClosedResult> _closedCallback = null;
        private bool _defaultFocusSet = false;

        // ---------------------------------------------------------------------

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            // Show clears this flag, so the focus call runs once on the first render after each
            // Show rather than on every re-render.
            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("code")}", true);
            }
        }

        // ---------------------------------------------------------------------

        private async void ConfirmDialog()
        {
            // Only the two new dates count as changes here; for example, ticking a force checkbox
            // with both dates empty still closes with Cancel and saves nothing.
            if (!Model.NewEmployeeRequestsClosingDate.HasValue && !Model.NewAttendanceClosingDate.HasValue)
            {
                // Nothing changed, close without operation
                CloseAndNotify(result: DialogClosedResult.Cancel);
                return;
            }

            // Validation
            if (!Validator.Context.Validate())
            {
                // Invalid input keeps the window open so the validation messages stay visible; per
                // the model's rules, a new date earlier than a set current date needs its force
                // checkbox ticked.
                return;
            }

            // Apply changes to company
            Model.ApplyChangesToCompany();

            // Returns the same Company2 instance the model wrapped, now holding the new dates
            // written by ApplyChangesToCompany.
            Company2 entity = Model.GetCompany();

            var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                await CompaniesState.SaveEntityAsync(entity);
            });

            // A non-null result means the save failed; the window stays open and no callback
            // fires.
            if (exception is not null)
            {
                return;
            }

            CloseAndNotify(result: DialogClosedResult.Saved);
        }

        // ---------------------------------------------------------------------

        private void CancelDialog()
        {
            // When nothing was edited, the window closes without asking.
            if (Validator.Context.IsModified() == false)
            {
                // Nothing changed, close without confirmation
                CloseAndNotify(result: DialogClosedResult.Cancel);
                return;
            }

            // Only the confirmed path is handled, so declining the prompt leaves the window open
            // with its edits intact.
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(confirmed: () =>
            {
                CloseAndNotify(result: DialogClosedResult.Cancel);
            });
        }

        // ---------------------------------------------------------------------

        private void CloseAndNotify(DialogClosedResult result = DialogClosedResult.Cancel)
        {
            // Hides before notifying, so the callback sees the dialog already closed.
            Hide();

            _closedCallback?.Invoke(result);
        }

        // ---------------------------------------------------------------------

        private void Hide()
        {
            IsVisible = false;
            // Needed because visibility is a plain property; the re-render makes BuildRenderTree
            // emit nothing.
            StateHasChanged();
        }

        // ---------------------------------------------------------------------

        /// <summary>
        /// Muestra el diálogo y notifica el resultado (<see cref="DialogClosedResult"/>) al cierre mediante el callback indicado. Si no se especifica un callback se ignorará el resultado.
        /// </summary>
        public async void Show(Action<DialogClosedResult>? closedCallback = null)
        {
            // Resetting the flag re-arms the one-time focus in OnAfterRender for this opening.
            _defaultFocusSet = false;
            // Resets the id provider before the form asks it for element ids again.
            IdProvider.Reset();

            // Get actual closing dates
            Company2 company = await CompaniesState.GetEntityAsync(AppCommons.AppContext.IdCompany, forceReload: false);
            // A new model per opening discards any edits left from an earlier opening.
            Model = new ClosingDatesEditDialogModel(company);

            var toggleRouter = await AppCommons.AppContext.GetToggleRouterAsync();
            AttendancePeriodClosingAvailable = toggleRouter.AttendancePeriodClosingEnabled;

            // Stored before the window becomes visible, so any close from this opening reports to
            // the latest caller.
            _closedCallback = closedCallback;
            IsVisible = true;
            // Show is called from outside this component's own event handlers, so an explicit
            // re-render is needed to display the window.
            StateHasChanged();
        }

        // ---------------------------------------------------------------------

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // While hidden, nothing is rendered, so the form, its inputs and the validator
            // component do not exist.
            if (!IsVisible)
            {
                return;
            }

            // The wider window leaves room for the extra attendance fieldset.
            string width = AttendancePeriodClosingAvailable ? "600px" : "400px";

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "Width", width);
            builder.AddAttribute(2, "IsModal", true);
            builder.AddAttribute(3, "CssClass", "as-attendance-closing-dates-edit-dialog");
            builder.AddAttribute(4, "IsVisible", IsVisible);
            // Title and Content are passed as render fragments, so the window component decides
            // where they are drawn.
            builder.AddAttribute(5, "Title", (RenderFragment)RenderTitle);
            builder.AddAttribute(6, "Content", (RenderFragment)RenderContent);
            builder.CloseComponent();
        }

        // ---------------------------------------------------------------------

        private void RenderTitle(RenderTreeBuilder builder)
        {
            builder.AddContent(0, MainStrings.ClosingDatesEditDialog_Title);
        }

        // ---------------------------------------------------------------------

        private void RenderContent(RenderTreeBuilder builder)
        {
            // The edit form receives the model and renders RenderForms as its child content.
            builder.OpenComponent<AsEditForm>(0);
            builder.AddAttribute(1, "Model", Model);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderForms);
            builder.CloseComponent();

            builder.OpenComponent<DefaultWindowButtons>(3);
            // The OK and Cancel buttons are routed to ConfirmDialog and CancelDialog, and
            // EventCallback re-renders this component after each handler.
            builder.AddAttribute(4, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(5, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        // ---------------------------------------------------------------------

        private void RenderForms(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(0);
            // The captured instance gives ConfirmDialog and CancelDialog access to the validation
            // context; it is refreshed on each render of the form.
            builder.AddComponentReferenceCapture(1, component => Validator = (AsFluentValidator)component);
            builder.CloseComponent();

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "as-attendance-closing-dates-edit-dialog__forms");

            // The conditional block uses sequence numbers 10 to 35, and the block after it starts
            // at 40. This keeps the numbers of the requests fieldset unchanged whether the toggle
            // is on or off, so render diffing stays stable.
            if (AttendancePeriodClosingAvailable)
            {
                // The controls get expressions pointing at the bound model properties, so each
                // control receives the property itself and not only its current value.
                Expression<Func<DateTime?>> newAttendanceClosingDate = () => Model.NewAttendanceClosingDate;
                Expression<Func<bool>> forceEarlierAttendanceClosingDate = () => Model.ForceEarlierAttendanceClosingDate;

                builder.OpenElement(10, "fieldset");
                builder.AddAttribute(11, "class", "as-attendance-closing-dates-edit-dialog__form grid-form");

                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "as-attendance-closing-dates-edit-dialog__attendance-closing-date");
                builder.OpenComponent<AsTextBox>(14);
                builder.AddAttribute(15, "Id", IdProvider.GetId("attendance-closing-date"));
                // The current date is shown read-only; it comes from the company, and an unset
                // date displays the not-set text.
                builder.AddAttribute(16, "IsEnabled", false);
                builder.AddAttribute(17, "Label", MainStrings.ClosingDatesEditDialog_CurrentClosingDateAttendances);
                builder.AddAttribute(18, "Value", Model.AttendanceClosingDateText);
                builder.AddAttribute(19, "Width", "200px");
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "as-attendance-closing-dates-edit-dialog__employee-requests-new-closing-date");
                builder.OpenComponent<AsDatePicker<DateTime?>>(22);
                builder.AddAttribute(23, "Id", IdProvider.GetId("attendance-new-closing-date"));
                builder.AddAttribute(24, "Label", MainStrings.ClosingDatesEditDialog_NewClosingDate);
                builder.AddAttribute(25, "Validate", newAttendanceClosingDate);
                builder.AddAttribute(26, "Value", Model.NewAttendanceClosingDate);
                // Value and ValueChanged together form a two-way binding: the picker shows the
                // model value, and each change is written back to the model.
                builder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.NewAttendanceClosingDate = value));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(28, "div");
                builder.AddAttribute(29, "class", "as-attendance-closing-dates-edit-dialog__force-erlier-attendance-closing-date");
                builder.OpenComponent<AsCheckBox>(30);
                builder.AddAttribute(31, "Id", IdProvider.GetId("force-earlier-attendance-closing-date"));
                builder.AddAttribute(32, "Label", MainStrings.ClosingDatesEditDialog_ForceEarlierDate);
                builder.AddAttribute(33, "Validate", forceEarlierAttendanceClosingDate);
                builder.AddAttribute(34, "Value", Model.ForceEarlierAttendanceClosingDate);
                // This flag only matters to validation when the new attendance date is earlier
                // than the current one.
                builder.AddAttribute(35, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.ForceEarlierAttendanceClosingDate = value));
                builder.CloseComponent();
                builder.CloseElement();

                builder.CloseElement();
            }

            // The employee-requests section is always rendered, regardless of the toggle.
            Expression<Func<DateTime?>> newEmployeeRequestsClosingDate = () => Model.NewEmployeeRequestsClosingDate;
            Expression<Func<bool>> forceEarlierEmployeeRequestsClosingDate = () => Model.ForceEarlierEmployeeRequestsClosingDate;

            builder.OpenElement(40, "fieldset");
            builder.AddAttribute(41, "class", "as-attendance-closing-dates-edit-dialog__form grid-form");

            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "as-attendance-closing-dates-edit-dialog__employee-requests-closing-date");
            builder.OpenComponent<AsTextBox>(44);
            builder.AddAttribute(45, "Id", IdProvider.GetId("employee-requests-closing-date"));
            builder.AddAttribute(46, "IsEnabled", false);
            builder.AddAttribute(47, "Label", MainStrings.ClosingDatesEditDialog_CurrentClosingDateRequests);
            builder.AddAttribute(48, "Value", Model.EmployeeRequestsClosingDateText);
            builder.AddAttribute(49, "Width", "200px");
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "as-attendance-closing-dates-edit-dialog__employee-requests-new-closing-date");
            builder.OpenComponent<AsDatePicker<DateTime?>>(52);
            builder.AddAttribute(53, "Id", IdProvider.GetId("employee-requests-new-closing-date"));
            builder.AddAttribute(54, "Label", MainStrings.ClosingDatesEditDialog_NewClosingDate);
            builder.AddAttribute(55, "Validate", newEmployeeRequestsClosingDate);
            builder.AddAttribute(56, "Value", Model.NewEmployeeRequestsClosingDate);
            builder.AddAttribute(57, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.NewEmployeeRequestsClosingDate = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(58, "div");
            builder.AddAttribute(59, "class", "as-attendance-closing-dates-edit-dialog__force-erlier-employee-requests-closing-date");
            builder.OpenComponent<AsCheckBox>(60);
            builder.AddAttribute(61, "Id", IdProvider.GetId("force-earlier-employee-requests-closing-date"));
            builder.AddAttribute(62, "Label", MainStrings.ClosingDatesEditDialog_ForceEarlierDate);
            builder.AddAttribute(63, "Validate", forceEarlierEmployeeRequestsClosingDate);
            builder.AddAttribute(64, "Value", Model.ForceEarlierEmployeeRequestsClosingDate);
            // The same rule applies here, for a new requests date earlier than the current one.
            builder.AddAttribute(65, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.ForceEarlierEmployeeRequestsClosingDate = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            // Closes the outer forms div opened before the optional attendance fieldset.
            builder.CloseElement();
        }
    }
}
