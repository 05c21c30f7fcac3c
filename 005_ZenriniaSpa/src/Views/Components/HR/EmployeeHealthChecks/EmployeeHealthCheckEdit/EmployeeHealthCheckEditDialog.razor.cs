/*
 * Modal editor for one employee health check record, whose render tree is built by hand. Show
 * loads sanitary attribute codes, builds a new model from the given entity and attributes, stores
 * an optional per-call callback and makes the dialog visible. The render then draws a tabbed form
 * bound to that model. OK validates, sends the check with its prescription and limitation
 * attributes merged into one list over RPC, writes the returned Id back and closes. Cancel closes
 * at once, or only after a confirmation when the edit context reports changes; every close
 * notifies the Closed parameter and then the per-call callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Data;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Components.Application.Dialogs;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Rpc.HR.EmployeeHealthChecks;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Components.Controls;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Bases.Forms;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckEdit
{
    /// <summary>
    /// Nothing is drawn until Show sets IsVisible, so Model, Validator and
    /// AttachmentsManagementDialog only hold meaningful values after at least one visible render.
    /// </summary>
    public class EmployeeHealthCheckEditDialog : ComponentBase
    {
        #region Injections

        /// <summary>
        /// Supplies the wait-and-catch runner used for saving, the global unsaved-changes prompt
        /// and the context Ids passed to the attachments dialog.
        /// </summary>
        [Inject]
        private IAppCommonsService AppCommons { get; set; } = null!;

        /// <summary>
        /// Produces the element Ids given to every input; Show calls Reset on it before the form is
        /// rendered again.
        /// </summary>
        [Inject]
        private IdProviderService IdProvider { get; set; } = null!;

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; } = null!;

        [Inject]
        private IEmployeeHealthCheckRpc EmployeeHealthCheckRpc { get; set; } = null!;

        /// <summary>
        /// Source of the attribute codes handed to the model constructor each time Show runs.
        /// </summary>
        [Inject]
        private SanitaryAttributesSharedStateService SanitaryAttributesState { get; set; } = null!;

        #endregion

        #region Parameters

        /// <summary>
        /// Invoked on every close, before the per-call callback, with the same result and the same
        /// EmployeeHealthCheck instance.
        /// </summary>
        [Parameter]
        public Action<DialogClosedResult, EmployeeHealthCheck2>? Closed { get; set; }

        #endregion

        #region Members

        /// <summary>
        /// Overwritten on each Show, with null when no callback is given, so a callback from an
        /// earlier opening is not called on a later close.
        /// </summary>
        private Action<DialogClosedResult, EmployeeHealthCheck2>? _closedCallback;

        /// <summary>
        /// Limits the focus request in OnAfterRender to one per Show instead of one per render.
        /// </summary>
        private bool _defaultFocusSet;

        /// <summary>
        /// Placeholder until Show replaces it; while the dialog is hidden the render returns early
        /// and never reads it.
        /// </summary>
        private EmployeeHealthCheckEditDialogModel Model { get; set; } = new EmployeeHealthCheckEditDialogModel();

        #endregion

        #region Properties

        private bool IsVisible { get; set; }

        /// <summary>
        /// Assigned by the reference capture inside the edit form, so it stays null until the
        /// dialog has been rendered visible once.
        /// </summary>
        private AsFluentValidator Validator { get; set; } = null!;

        /// <summary>
        /// Captured by the frame after the window, which is only emitted while the dialog is
        /// visible.
        /// </summary>
        private AttachmentsManagementDialog AttachmentsManagementDialog { get; set; } = null!;

        #endregion

        #region Methods

        #region Rendering

        /// <summary>
        /// The sequence numbers are fixed literals so Blazor's diff can match frames between
        /// renders; each must stay unique within its builder and unchanged across renders, so added
        /// frames need new numbers rather than a renumbering.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // When hidden, neither the window nor the attachments dialog is emitted, so their
            // components are removed from the page.
            if (!IsVisible)
                return;

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "as-employee-health-check-edit-dialog");
            builder.AddAttribute(3, "IsVisible", IsVisible);
            // A new entity gets a fixed title; otherwise the label is joined with the Id, e.g. Id
            // 42 gives the label followed by " - [ID 42]", passed through HtmlHelper.ToHtml.
            builder.AddAttribute(4, "Title", (RenderFragment)(titleBuilder =>
            {
                if (Model.IsNewEntity)
                {
                    titleBuilder.AddContent(5, MainStrings.EmployeeHealthCheckEditDialog_TitleNew);
                    return;
                }

                titleBuilder.AddContent(6, HtmlHelper.ToHtml(new[] { DataStrings.EmployeeHealthCheck, " - [ID ", Model.EmployeeHealthCheck.Id.ToString(), "]" }));
            }));
            builder.AddAttribute(7, "Content", (RenderFragment)(contentBuilder =>
            {
                // The edit form takes Model, so the validator placed inside it works on the same
                // edit context that ConfirmDialog validates and CancelDialog checks for changes.
                contentBuilder.OpenComponent<AsEditForm>(8);
                contentBuilder.AddAttribute(9, "Model", Model);
                contentBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(formBuilder =>
                {
                    formBuilder.OpenComponent<AsFluentValidator>(11);
                    // Reassigns Validator whenever the validator component instance is created.
                    formBuilder.AddComponentReferenceCapture(12, value => Validator = (AsFluentValidator)value);
                    formBuilder.CloseComponent();

                    formBuilder.OpenComponent<TelerikTabStrip>(14);
                    formBuilder.AddAttribute(15, "Class", "as-tab-strip");
                    // PersistTabContent keeps the contents of inactive tabs rendered, so input and
                    // grid state is kept when the user switches tabs.
                    formBuilder.AddAttribute(16, "PersistTabContent", true);
                    formBuilder.AddAttribute(17, "ChildContent", (RenderFragment)(tabsBuilder =>
                    {
                        //
                        // Main data tab.
                        //

                        tabsBuilder.OpenComponent<TabStripTab>(18);
                        tabsBuilder.AddAttribute(19, "Title", DataStrings.EmployeeHealthCheck);
                        tabsBuilder.AddAttribute(20, "ChildContent", (RenderFragment)(tabBuilder =>
                        {
                            tabBuilder.OpenElement(21, "fieldset");
                            tabBuilder.AddAttribute(22, "class", "as-employee-health-check-edit-dialog__form grid-form");

                            tabBuilder.OpenElement(23, "div");
                            tabBuilder.AddAttribute(24, "class", "as-employee-health-check-edit-dialog__date");
                            tabBuilder.OpenComponent<AsDatePicker<DateTime?>>(25);
                            tabBuilder.AddAttribute(26, "Id", IdProvider.GetId("date"));
                            tabBuilder.AddAttribute(27, "Label", DataStrings.EmployeeHealthChecks_Date);
                            // Validate names the field for validation messages, while Value and
                            // ValueChanged form the two-way binding that writes straight into
                            // Model.EmployeeHealthCheck; the same pattern repeats for each field
                            // below.
                            tabBuilder.AddAttribute(28, "Validate", (Expression<Func<DateTime?>>)(() => Model.EmployeeHealthCheck.Date));
                            tabBuilder.AddAttribute(29, "Value", Model.EmployeeHealthCheck.Date);
                            tabBuilder.AddAttribute(30, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.EmployeeHealthCheck.Date = value));
                            tabBuilder.CloseComponent();
                            tabBuilder.CloseElement();

                            tabBuilder.OpenElement(32, "div");
                            tabBuilder.AddAttribute(33, "class", "as-employee-health-check-edit-dialog__next-visit-date");
                            tabBuilder.OpenComponent<AsDatePicker<DateTime?>>(34);
                            tabBuilder.AddAttribute(35, "Id", IdProvider.GetId("next-visit-date"));
                            tabBuilder.AddAttribute(36, "Label", DataStrings.EmployeeHealthChecks_NextVisitDate);
                            tabBuilder.AddAttribute(37, "Validate", (Expression<Func<DateTime?>>)(() => Model.EmployeeHealthCheck.NextVisitDate));
                            tabBuilder.AddAttribute(38, "Value", Model.EmployeeHealthCheck.NextVisitDate);
                            tabBuilder.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.EmployeeHealthCheck.NextVisitDate = value));
                            tabBuilder.CloseComponent();
                            tabBuilder.CloseElement();

                            tabBuilder.OpenElement(41, "div");
                            tabBuilder.AddAttribute(42, "class", "as-employee-health-check-edit-dialog__is-suitable");
                            tabBuilder.AddMarkupContent(43, "<lable>&nbsp;</lable>");
                            tabBuilder.OpenComponent<AsCheckBox>(44);
                            tabBuilder.AddAttribute(45, "Id", IdProvider.GetId("is-suitable"));
                            tabBuilder.AddAttribute(46, "Label", DataStrings.EmployeeHealthChecks_IsSuitable);
                            tabBuilder.AddAttribute(47, "Validate", (Expression<Func<bool>>)(() => Model.EmployeeHealthCheck.IsSuitable));
                            tabBuilder.AddAttribute(48, "Value", Model.EmployeeHealthCheck.IsSuitable);
                            tabBuilder.AddAttribute(49, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.EmployeeHealthCheck.IsSuitable = value));
                            tabBuilder.CloseComponent();
                            tabBuilder.CloseElement();

                            tabBuilder.OpenElement(51, "div");
                            tabBuilder.AddAttribute(52, "class", "as-employee-health-check-edit-dialog__has-prescriptions");
                            tabBuilder.AddMarkupContent(53, "<lable>&nbsp;</lable>");
                            tabBuilder.OpenComponent<AsCheckBox>(54);
                            tabBuilder.AddAttribute(55, "Id", IdProvider.GetId("has-prescriptions"));
                            tabBuilder.AddAttribute(56, "Label", DataStrings.EmployeeHealthChecks_HasPrescriptions);
                            tabBuilder.AddAttribute(57, "Validate", (Expression<Func<bool>>)(() => Model.EmployeeHealthCheck.HasPrescriptions));
                            tabBuilder.AddAttribute(58, "Value", Model.EmployeeHealthCheck.HasPrescriptions);
                            // Because the callback is created with this component as receiver,
                            // toggling this box re-renders the dialog and so shows or hides the
                            // Prescriptions tab.
                            tabBuilder.AddAttribute(59, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.EmployeeHealthCheck.HasPrescriptions = value));
                            tabBuilder.CloseComponent();
                            tabBuilder.CloseElement();

                            tabBuilder.OpenElement(61, "div");
                            tabBuilder.AddAttribute(62, "class", "as-employee-health-check-edit-dialog__has-limitations");
                            tabBuilder.AddMarkupContent(63, "<lable>&nbsp;</lable>");
                            tabBuilder.OpenComponent<AsCheckBox>(64);
                            tabBuilder.AddAttribute(65, "Id", IdProvider.GetId("has-limitations"));
                            tabBuilder.AddAttribute(66, "Label", DataStrings.EmployeeHealthChecks_HasLimitations);
                            tabBuilder.AddAttribute(67, "Validate", (Expression<Func<bool>>)(() => Model.EmployeeHealthCheck.HasLimitations));
                            tabBuilder.AddAttribute(68, "Value", Model.EmployeeHealthCheck.HasLimitations);
                            tabBuilder.AddAttribute(69, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.EmployeeHealthCheck.HasLimitations = value));
                            tabBuilder.CloseComponent();
                            tabBuilder.CloseElement();

                            tabBuilder.CloseElement();
                        }));
                        tabsBuilder.CloseComponent();

                        //
                        // Notes tab.
                        //

                        tabsBuilder.OpenComponent<TabStripTab>(71);
                        tabsBuilder.AddAttribute(72, "Title", AppStrings.Commons_Notes);
                        tabsBuilder.AddAttribute(73, "ChildContent", (RenderFragment)(tabBuilder =>
                        {
                            tabBuilder.OpenElement(74, "fieldset");
                            tabBuilder.AddAttribute(75, "class", "as-employee-health-check-edit-dialog__form-notes grid-form");
                            tabBuilder.OpenElement(76, "div");
                            tabBuilder.AddAttribute(77, "class", "as-employee-health-check-edit-dialog__remarks");
                            tabBuilder.OpenComponent<AsTextArea>(78);
                            tabBuilder.AddAttribute(79, "Id", IdProvider.GetId("remarks"));
                            tabBuilder.AddAttribute(80, "Label", DataStrings.EmployeeHealthChecks_Remarks);
                            tabBuilder.AddAttribute(81, "Validate", (Expression<Func<string>>)(() => Model.EmployeeHealthCheck.Remarks));
                            tabBuilder.AddAttribute(82, "Value", Model.EmployeeHealthCheck.Remarks);
                            tabBuilder.AddAttribute(83, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.EmployeeHealthCheck.Remarks = value));
                            tabBuilder.CloseComponent();
                            tabBuilder.CloseElement();
                            tabBuilder.CloseElement();
                        }));
                        tabsBuilder.CloseComponent();

                        //
                        // Prescriptions tab.
                        //

                        tabsBuilder.OpenComponent<TabStripTab>(85);
                        tabsBuilder.AddAttribute(86, "Title", AppStrings.Commons_Prescriptions);
                        // Only visibility follows HasPrescriptions; unticking the box leaves
                        // Model.Prescriptions as it is, and ConfirmDialog still sends those rows.
                        tabsBuilder.AddAttribute(87, "Visible", Model.EmployeeHealthCheck.HasPrescriptions);
                        tabsBuilder.AddAttribute(88, "ChildContent", (RenderFragment)(tabBuilder =>
                        {
                            tabBuilder.OpenElement(89, "fieldset");
                            tabBuilder.AddAttribute(90, "class", "as-employee-health-check-edit-dialog__form-prescriptions as-employee-health-check-edit-dialog__form grid-form");
                            tabBuilder.OpenComponent<EmployeeHealthCheckPrescriptionsSimpleGrid>(91);
                            tabBuilder.AddAttribute(92, "Entities", Model.Prescriptions);
                            // The grid reports a whole sequence, which replaces
                            // Model.Prescriptions rather than being merged into it.
                            tabBuilder.AddAttribute(93, "EntitiesChanged", EventCallback.Factory.Create<IEnumerable<EmployeeHealthCheckAttribute2>>(this, value => Model.Prescriptions = value));
                            tabBuilder.CloseComponent();
                            tabBuilder.CloseElement();
                        }));
                        tabsBuilder.CloseComponent();

                        //
                        // Limitations tab.
                        //

                        tabsBuilder.OpenComponent<TabStripTab>(95);
                        tabsBuilder.AddAttribute(96, "Title", AppStrings.Commons_Limitations);
                        // Same rule as the Prescriptions tab: visibility follows HasLimitations,
                        // while Model.Limitations is kept and still saved when the tab is hidden.
                        tabsBuilder.AddAttribute(97, "Visible", Model.EmployeeHealthCheck.HasLimitations);
                        tabsBuilder.AddAttribute(98, "ChildContent", (RenderFragment)(tabBuilder =>
                        {
                            tabBuilder.OpenElement(99, "fieldset");
                            tabBuilder.AddAttribute(100, "class", "as-employee-health-check-edit-dialog__form-limitations as-employee-health-check-edit-dialog__form grid-form");
                            tabBuilder.OpenComponent<EmployeeHealthCheckLimitationsSimpleGrid>(101);
                            tabBuilder.AddAttribute(102, "Entities", Model.Limitations);
                            tabBuilder.AddAttribute(103, "EntitiesChanged", EventCallback.Factory.Create<IEnumerable<EmployeeHealthCheckAttribute2>>(this, value => Model.Limitations = value));
                            tabBuilder.CloseComponent();
                            tabBuilder.CloseElement();
                        }));
                        tabsBuilder.CloseComponent();
                    }));
                    formBuilder.CloseComponent();
                }));
                contentBuilder.CloseComponent();

                contentBuilder.OpenComponent<DefaultWindowButtons>(105);
                // OK and Cancel are routed to ConfirmDialog and CancelDialog; no other code in
                // this component closes the dialog.
                contentBuilder.AddAttribute(106, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
                contentBuilder.AddAttribute(107, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
                contentBuilder.AddAttribute(108, "ChildContent", (RenderFragment)(buttonsBuilder =>
                {
                    buttonsBuilder.OpenElement(109, "div");
                    buttonsBuilder.AddAttribute(110, "class", "as-employee-health-check-edit-dialog__attachments");
                    buttonsBuilder.OpenComponent<AsAttachmentsButton>(111);
                    buttonsBuilder.AddAttribute(112, "OnClick", HandleAttachmentsButtonClicked);
                    // Disabled for a new entity, so the attachments dialog is only opened with the
                    // Id of an entity that is not new.
                    buttonsBuilder.AddAttribute(113, "IsEnabled", !Model.IsNewEntity);
                    buttonsBuilder.CloseComponent();
                    buttonsBuilder.CloseElement();
                }));
                contentBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            // Emitted beside the window, not inside it, so the attachments dialog is a sibling of
            // the edit window.
            builder.OpenComponent<AttachmentsManagementDialog>(114);
            builder.AddComponentReferenceCapture(115, value => AttachmentsManagementDialog = (AttachmentsManagementDialog)value);
            builder.CloseComponent();
        }

        #endregion

        #region Dialog Lifecycle

        /// <summary>
        /// Runs after every render; the flag set below makes the focus request happen on the first
        /// render after Show only.
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (_defaultFocusSet)
                return;

            _defaultFocusSet = true;
            // The selector is "#" followed by the Id the provider returns for the key "code".
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("code")}", true);
        }

        /// <summary>
        /// An invalid form returns here and leaves the dialog open, so the validator can show its
        /// messages.
        /// </summary>
        private async void ConfirmDialog()
        {
            if (!Validator.Context.Validate())
                return;

            //
            // Save. If error, return.
            //

            var resultTuple = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async delegate
            {
                // Limitations are added before prescriptions; the Id reset below then runs on the
                // results of ShallowCopy rather than on the items in Model's collections.
                var allAttributes = new List<EmployeeHealthCheckAttribute2>();
                allAttributes.AddRange(Model.Limitations);
                allAttributes.AddRange(Model.Prescriptions);
                allAttributes = allAttributes.Select(o => o.ShallowCopy())
                                             .ToList();

                // Editor retains negative temporary Id's. The detached set must not carry those temporary values.
                foreach (var attribute in allAttributes)
                {
                    // For example, attributes with Ids 7, -1 and -2 are sent as 7, 0 and 0, while
                    // the grids keep their own items.
                    if (attribute.Id < 0)
                        attribute.Id = 0;
                }

                // The renew Id from Show is passed along unchanged; the returned Id is written
                // onto the model's entity, so a new check with Id 0 reaches the close callbacks
                // with the Id from the save.
                var saved = await EmployeeHealthCheckRpc.SaveEmployeeHealthCheckAsync(
                    this.Model.EmployeeHealthCheck, allAttributes, this.Model.IdEmployeeHealthCheckToRenew);

                this.Model.EmployeeHealthCheck.Id = saved.Id;
            });

            // A non-null tuple skips closing, so the dialog stays open with all edits in place and
            // OK can be pressed again.
            if (resultTuple is not null)
                return;

            //
            // Close.
            //

            this.CloseAndNotify(DialogClosedResult.Saved);
        }

        /// <summary>
        /// IsModified comes from the edit form's context, so it reflects changes that went through
        /// that context.
        /// </summary>
        private void CancelDialog()
        {
            //
            // If model was not edited (unsaved changes), just close the dialog.
            //

            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            //
            // Prompt the user to loose the unsaved changes.
            //

            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(delegate
            {
                CloseAndNotify(DialogClosedResult.Cancel);
            });
        }

        private async void HandleAttachmentsButtonClicked()
        {
            // The Date is formatted with its default string conversion; a null Date gives empty
            // quotes after the label.
            var title = DataStrings.EmployeeHealthCheck + $" '{Model.EmployeeHealthCheck.Date}'";
            // The owner of the attachments is identified by the three context Ids, the check's Id
            // as a string and the health check target type.
            await AttachmentsManagementDialog.ShowAsync(AppCommons.AppContext.IdDomain,
                                                        AppCommons.AppContext.IdCompany,
                                                        AppCommons.AppContext.IdCompaniesGroup,
                                                        Model.EmployeeHealthCheck.Id.ToString(),
                                                        AttachmentTargetType.EmployeeHealthCheck,
                                                        title);
        }

        /// <summary>
        /// Hides first, so the dialog is already hidden when the callbacks run; both receive
        /// Model.EmployeeHealthCheck, which after a save carries the Id set in ConfirmDialog.
        /// </summary>
        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            Closed?.Invoke(result, Model.EmployeeHealthCheck);
            _closedCallback?.Invoke(result, Model.EmployeeHealthCheck);
        }

        #endregion

        #region Dialog visibility

        /// <summary>
        /// StateHasChanged makes BuildRenderTree run again and take its early return, which removes
        /// the window from the page.
        /// </summary>
        private void Hide()
        {
            this.IsVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// The focus flag and Id provider are reset before the await, but Model, the callback and
        /// visibility only change after the codes arrive; until then any render still uses the
        /// previous state.
        /// </summary>
        public async void Show(EmployeeHealthCheck2 employeeHealthCheck, IEnumerable<EmployeeHealthCheckAttribute2> employeeHealthCheckAttributes, long? idEmployeeHealthCheckToRenew, Action<DialogClosedResult, EmployeeHealthCheck2>? closedCallback = null)
        {
            _defaultFocusSet = false;
            IdProvider.Reset();

            // The codes are awaited before the model exists, because they are an argument to its
            // constructor.
            var codes = await SanitaryAttributesState.GetEntitiesAsync();
            Model = new EmployeeHealthCheckEditDialogModel(employeeHealthCheck, employeeHealthCheckAttributes, codes)
            {
                IdEmployeeHealthCheckToRenew = idEmployeeHealthCheckToRenew
            };
            _closedCallback = closedCallback;
            // Visibility is set last, so the first visible render already sees the new Model and
            // callback.
            IsVisible = true;
            StateHasChanged();
        }

        #endregion

        #endregion
    }
}
