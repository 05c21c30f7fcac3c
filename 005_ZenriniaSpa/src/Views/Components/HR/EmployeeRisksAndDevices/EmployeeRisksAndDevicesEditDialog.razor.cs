/*
 * Provides a modal dialog for editing an employee's work risks, protection devices with their
 * delivery dates, and the remarks that go with them. Show loads the employee, both catalogs and
 * the current assignments into a new model, and only then makes the dialog visible.
 * BuildRenderTree draws a window with three tabs and also renders a second dialog that can fill
 * the lists from the employee's task. Rows added on screen get negative ids from one shared
 * counter, and SaveDataAsync turns those ids into zero before it sends both lists to the RPC
 * services.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Model;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Model;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.Model.HR.Dialogs;
using Zenrinia.Spa.Model.HR.Dialogs.Data;
using Zenrinia.Spa.Rpc.HR.ProtectionDevices;
using Zenrinia.Spa.Rpc.HR.WorkRisks;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;
using ParametrosGlobales = Gallerio.Zenrinia.Data.DataStrings;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeRisksAndDevices {
    /// <summary>
    /// Diálogo de edición de riesgos y EPIs de un empleado.
    /// </summary>
    public class EmployeeRisksAndDevicesEditDialog : ComponentBase {

        [Inject]
        IAppCommonsService AppCommons { get; set; }

        [Inject]
        IdProviderService IdProvider { get; set; }

        [Inject]
        IWorkRiskRpc WorkRiskRpc { get; set; }

        [Inject]
        IProtectionDeviceRpc ProtectionDeviceRpc { get; set; }

        [Inject]
        ProtectionDevicesSharedStateService ProtectionDevicesState { get; set; }

        [Inject]
        WorkRisksSharedStateService WorkRisksState { get; set; }

        [Inject]
        EmployeesSharedStateService EmployeesState { get; set; }

        /// <summary>
        /// Starts as an empty instance so Model is never null; Show replaces it with a fully loaded
        /// model before the dialog becomes visible.
        /// </summary>
        EmployeeRisksAndDevicesEditDialogModel Model { get; set; } = new EmployeeRisksAndDevicesEditDialogModel();

        /// <summary>
        /// Shared by every code path that creates a row, whether a risk or a device. It is
        /// decremented before use, so the first new row gets -1, the next -2, and so on. It is
        /// never reset, so ids stay unique for the life of this component, even across several Show
        /// calls.
        /// </summary>
        long _nextEntityId = 0;

        /// <summary>
        /// Gates the whole render tree. Only Show sets it to true, after loading finishes, and only
        /// Hide sets it back to false.
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Filled by the reference capture inside the form's content, so it stays null until the
        /// form has rendered once. ConfirmDialog and CancelDialog both read its Context.
        /// </summary>
        AsFluentValidator Validator { get; set; }

        /// <summary>
        /// Captured when the dialog renders. Because BuildRenderTree returns early while hidden,
        /// the reference exists only after the first visible render.
        /// </summary>
        RisksAndDevicesFromEmployeeTaskDialog RisksAndDevicesFromEmployeeTaskDialog { get; set; }

        /// <summary>
        /// When hidden, nothing is rendered, not even the secondary dialog. When visible, that
        /// dialog is rendered as a sibling after the window, not inside the window's content.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            if (!IsVisible) return;

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "as-employee-risks-and-devices-edit-dialog");
            builder.AddAttribute(3, "IsVisible", IsVisible);
            builder.AddAttribute(4, "Title", (RenderFragment)(titleBuilder => {
                // Reads Model.Employee, which is safe here because IsVisible only becomes true
                // after LoadModelDataAsync has built the model.
                titleBuilder.AddContent(5, HtmlHelper.ToHtml(new[] { MainStrings.EmployeeRisksAndDevices_Title, " - ", Model.Employee.GetEntityDescription() }));
            }));
            builder.AddAttribute(6, "Content", (RenderFragment)BuildContent);
            builder.CloseComponent();

            builder.OpenComponent<RisksAndDevicesFromEmployeeTaskDialog>(101);
            // A plain Action is passed instead of an EventCallback, so the handler has to request
            // its own re-render.
            builder.AddAttribute(102, "Closed", new Action<DialogClosedResult, RisksAndDevicesSelectionResult>(HandleRisksAndDevicesFromEmployeeTaskDialogClosed));
            builder.AddComponentReferenceCapture(103, value => RisksAndDevicesFromEmployeeTaskDialog = (RisksAndDevicesFromEmployeeTaskDialog)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// The validator is placed first inside the form so that it attaches to the form's edit
        /// context. The buttons are rendered outside the form, after it.
        /// </summary>
        void BuildContent(RenderTreeBuilder builder) {
            builder.OpenComponent<AsEditForm>(7);
            builder.AddAttribute(8, "Model", Model);
            builder.AddAttribute(9, "ChildContent", (RenderFragment)(formBuilder => {
                formBuilder.OpenComponent<AsFluentValidator>(10);
                formBuilder.AddComponentReferenceCapture(11, value => Validator = (AsFluentValidator)value);
                formBuilder.CloseComponent();

                formBuilder.OpenComponent<TelerikTabStrip>(13);
                formBuilder.AddAttribute(14, "Class", "as-tab-strip");
                // Keeps the content of inactive tabs alive, so edits made in one tab are not lost
                // when the user switches to another before saving.
                formBuilder.AddAttribute(15, "PersistTabContent", true);
                formBuilder.AddAttribute(16, "ChildContent", (RenderFragment)(tabsBuilder => {
                    tabsBuilder.OpenComponent<TabStripTab>(17);
                    tabsBuilder.AddAttribute(18, "Title", ParametrosGlobales.WorkRisks);
                    tabsBuilder.AddAttribute(19, "ChildContent", (RenderFragment)BuildWorkRisksTab);
                    tabsBuilder.CloseComponent();

                    tabsBuilder.OpenComponent<TabStripTab>(46);
                    tabsBuilder.AddAttribute(47, "Title", ParametrosGlobales.ProtectionDevices);
                    tabsBuilder.AddAttribute(48, "ChildContent", (RenderFragment)BuildProtectionDevicesTab);
                    tabsBuilder.CloseComponent();

                    tabsBuilder.OpenComponent<TabStripTab>(79);
                    tabsBuilder.AddAttribute(80, "Title", AppStrings.Commons_Notes);
                    tabsBuilder.AddAttribute(81, "ChildContent", (RenderFragment)BuildNotesTab);
                    tabsBuilder.CloseComponent();
                }));
                formBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<DefaultWindowButtons>(93);
            // OK and Cancel route to ConfirmDialog and CancelDialog. The child content adds a
            // third button that opens the task-based selection dialog.
            builder.AddAttribute(94, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(95, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.AddAttribute(96, "ChildContent", (RenderFragment)(buttonsBuilder => {
                buttonsBuilder.OpenComponent<AsButton>(97);
                buttonsBuilder.AddAttribute(98, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSetFromEmployeeTaskClicked));
                buttonsBuilder.AddAttribute(99, "ChildContent", (RenderFragment)(textBuilder => {
                    textBuilder.AddContent(100, MainStrings.EmployeeRisksAndDevices_SetFromEmployeeTask);
                }));
                buttonsBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Renders an add button followed by one row per item in Model.EmployeeWorkRisks. Each row
        /// has a combo box over the work risk catalog and a delete button.
        /// </summary>
        void BuildWorkRisksTab(RenderTreeBuilder builder) {
            builder.OpenElement(20, "fieldset");
            builder.AddAttribute(21, "class", "as-employee-risks-and-devices-edit-dialog__risks as-employee-risks-and-devices-edit-dialog__form grid-form");

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "as-employee-risks-and-devices-edit-dialog__add-work-risk-button");
            builder.OpenComponent<AsButton>(24);
            builder.AddAttribute(25, "IconClass", "fas fa-plus as-color-success");
            builder.AddAttribute(26, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAddEmployeeWorkRisk));
            builder.AddAttribute(27, "ChildContent", (RenderFragment)(textBuilder => {
                textBuilder.AddContent(28, AppStrings.Button_Add);
                textBuilder.AddContent(29, " ");
                textBuilder.AddContent(30, ParametrosGlobales.WorkRisk);
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", "as-employee-risks-and-devices-edit-dialog__work-risks-list");
            foreach (var entity in Model.EmployeeWorkRisks) {
                builder.OpenElement(34, "div");
                builder.AddAttribute(35, "class", "as-employee-risks-and-devices-edit-dialog__work-risks-list-item");
                // Keys each row by its entity id so that Blazor keeps each combo box matched to
                // its row when rows are removed or re-sorted. Keys must be unique, which is why
                // new rows draw their ids from the shared counter.
                builder.SetKey(entity.EmployeeWorkRisk.Id);

                builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(36);
                builder.AddAttribute(37, "CssClass", "as-employee-risks-and-devices-edit-dialog__work-risks-combo-box");
                builder.AddAttribute(38, "Data", Model.WorkRisks);
                builder.AddAttribute(39, "Value", entity.IdWorkRisk);
                // Writes the selection straight onto the row object. The combo box reads it back
                // through Value on the next render.
                builder.AddAttribute(40, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => { entity.IdWorkRisk = value; }));
                builder.CloseComponent();

                builder.OpenComponent<AsButton>(42);
                builder.AddAttribute(43, "IconClass", "fas fa-trash-alt as-color-danger");
                // The lambda captures the row from this loop pass, so each delete button removes
                // its own row.
                builder.AddAttribute(44, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Model.RemoveEmployeeWorkRisk(entity)));
                builder.CloseComponent();

                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Mirrors the work risks tab, but each row also has a date picker for the delivery date.
        /// </summary>
        void BuildProtectionDevicesTab(RenderTreeBuilder builder) {
            builder.OpenElement(49, "fieldset");
            builder.AddAttribute(50, "class", "as-employee-risks-and-devices-edit-dialog__devices as-employee-risks-and-devices-edit-dialog__form-notes grid-form");

            builder.OpenElement(51, "div");
            builder.AddAttribute(52, "class", "as-employee-risks-and-devices-edit-dialog__add-device-button");
            builder.OpenComponent<AsButton>(53);
            builder.AddAttribute(54, "IconClass", "fas fa-plus as-color-success");
            builder.AddAttribute(55, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAddEmployeeProtectionDevice));
            builder.AddAttribute(56, "ChildContent", (RenderFragment)(textBuilder => {
                textBuilder.AddContent(57, AppStrings.Button_Add);
                textBuilder.AddContent(58, " ");
                textBuilder.AddContent(59, ParametrosGlobales.ProtectionDevice);
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(61, "div");
            builder.AddAttribute(62, "class", "as-employee-risks-and-devices-edit-dialog__devices-list");
            foreach (var entity in Model.EmployeeProtectionDevices) {
                builder.OpenElement(63, "div");
                builder.AddAttribute(64, "class", "as-employee-risks-and-devices-edit-dialog__devices-list-item");
                builder.SetKey(entity.EmployeeProtectionDevice.Id);

                builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(65);
                builder.AddAttribute(66, "CssClass", "as-employee-risks-and-devices-edit-dialog__devices-combo-box");
                builder.AddAttribute(67, "Data", Model.ProtectionDevices);
                builder.AddAttribute(68, "Value", entity.IdProtectionDevice);
                builder.AddAttribute(69, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => { entity.IdProtectionDevice = value; }));
                builder.CloseComponent();

                builder.OpenComponent<AsDatePicker<DateTime?>>(71);
                // The delivery date is read from and written to the wrapped
                // EmployeeProtectionDevice, not a property of the row wrapper.
                builder.AddAttribute(72, "Value", entity.EmployeeProtectionDevice.Delivered);
                builder.AddAttribute(73, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => { entity.EmployeeProtectionDevice.Delivered = value; }));
                builder.CloseComponent();

                builder.OpenComponent<AsButton>(75);
                builder.AddAttribute(76, "IconClass", "fas fa-trash-alt as-color-danger");
                builder.AddAttribute(77, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Model.RemoveEmployeeProtectionDevice(entity)));
                builder.CloseComponent();

                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
        }

        void BuildNotesTab(RenderTreeBuilder builder) {
            builder.OpenElement(82, "fieldset");
            builder.AddAttribute(83, "class", "as-employee-risks-and-devices-edit-dialog__notes as-employee-risks-and-devices-edit-dialog__form grid-form");
            builder.OpenElement(84, "div");
            builder.AddAttribute(85, "class", "as-employee-risks-and-devices-edit-dialog__remarks");
            builder.OpenComponent<AsTextArea>(86);
            // The element id comes from IdProvider, which Show resets before each load.
            builder.AddAttribute(87, "Id", IdProvider.GetId("remarks"));
            builder.AddAttribute(88, "Label", AppStrings.Commons_Notes);
            // Connects the text area to Model.Remarks so the form's validation can attach messages
            // to that field.
            builder.AddAttribute(89, "Validate", (Expression<Func<string>>)(() => Model.Remarks));
            builder.AddAttribute(90, "Value", Model.Remarks);
            builder.AddAttribute(91, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { Model.Remarks = value; }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Merges the secondary dialog's selection into the model. Both lists are first reduced to
        /// rows that have a selection, so empty rows are dropped even in a category that is not
        /// processed. Each enabled category is cleared if ReplaceExistingSelection is set, and new
        /// rows are then appended. For example, risks [id 5 with risk 3, id -1 empty], no replace,
        /// IdWorkRisks [7], counter at -1: the result is [id 5 with risk 3, id -2 with risk 7]. Ids
        /// that are already present are not removed, so they can appear twice.
        /// </summary>
        void HandleRisksAndDevicesFromEmployeeTaskDialogClosed(DialogClosedResult result, RisksAndDevicesSelectionResult resultData) {
            if (result == DialogClosedResult.Cancel || resultData == null) return;

            var currentEmployeeWorkRisks = Model.EmployeeWorkRisks.Where(o => o.IdWorkRisk.HasValue).ToList();
            var currentEmployeeProtectionDevices = Model.EmployeeProtectionDevices.Where(o => o.IdProtectionDevice.HasValue).ToList();

            if (resultData.ProcessWorkRisks) {
                if (resultData.ReplaceExistingSelection) {
                    currentEmployeeWorkRisks.Clear();
                }

                foreach (var idWorkRisk in resultData.IdWorkRisks) {
                    _nextEntityId--;
                    currentEmployeeWorkRisks.Add(new EmployeeWorkRiskRow(new EmployeeWorkRisk2 { Id = _nextEntityId, IdWorkRisk = idWorkRisk }));
                }
            }

            if (resultData.ProcessProtectionDevices) {
                if (resultData.ReplaceExistingSelection) {
                    currentEmployeeProtectionDevices.Clear();
                }

                foreach (var idProtectionDevice in resultData.IdProtectionDevices) {
                    _nextEntityId--;
                    currentEmployeeProtectionDevices.Add(new EmployeeProtectionDeviceRow(new EmployeeProtectionDevice2 { Id = _nextEntityId, IdProtectionDevice = idProtectionDevice }));
                }
            }

            // Replaces both lists with the rebuilt ones and sorts them, so added rows take their
            // sorted place instead of staying at the end.
            Model.EmployeeProtectionDevices = currentEmployeeProtectionDevices;
            Model.EmployeeWorkRisks = currentEmployeeWorkRisks;

            Model.SortEmployeeProtectionDevices();
            Model.SortEmployeeWorkRisks();

            // Needed because this runs from a plain Action, not an EventCallback, so Blazor does
            // not re-render on its own.
            StateHasChanged();
        }

        void HandleSetFromEmployeeTaskClicked() {
            // The null-conditional skips the call if the child dialog's reference has not been
            // captured yet.
            RisksAndDevicesFromEmployeeTaskDialog?.Show(Model.Employee);
        }

        /// <summary>
        /// Adds a row with no risk chosen. It stays until the user picks a risk or deletes it, and
        /// SaveDataAsync skips it while IdWorkRisk is null, because null &gt; 0 is false.
        /// </summary>
        void HandleAddEmployeeWorkRisk() {
            _nextEntityId--;
            var entity = new EmployeeWorkRisk2 { Id = _nextEntityId };
            Model.AddEmployeeWorkRisk(new EmployeeWorkRiskRow(entity));
        }

        /// <summary>
        /// Same as HandleAddEmployeeWorkRisk, but for devices. Rows left without a device are
        /// skipped when saving.
        /// </summary>
        void HandleAddEmployeeProtectionDevice() {
            _nextEntityId--;
            var entity = new EmployeeProtectionDevice2 { Id = _nextEntityId };
            Model.AddEmployeeProtectionDevice(new EmployeeProtectionDeviceRow(entity));
        }

        /// <summary>
        /// Stops on a failed validation. Otherwise it runs SaveDataAsync through the application
        /// state facade, and any non-null value from RunWaitAndCatchAsync keeps the dialog open.
        /// Only a null result closes it with Saved. Because it is async void, the button's callback
        /// does not wait for it to finish.
        /// </summary>
        async void ConfirmDialog() {
            if (!Validator.Context.Validate()) return;
            if (null != await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () => await SaveDataAsync())) return;
            CloseAndNotify(DialogClosedResult.Saved);
        }

        /// <summary>
        /// Closes at once if the edit context reports no changes. Otherwise it closes only when the
        /// user confirms, through the callback, that unsaved changes should be discarded.
        /// </summary>
        void CancelDialog() {
            if (!Validator.Context.IsModified()) {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => {
                CloseAndNotify(DialogClosedResult.Cancel);
            });
        }
        

        /// <summary>
        /// Saves in a fixed order: the employee's remarks first, then protection devices, then work
        /// risks. Each await finishes before the next step starts, so a failure part-way leaves the
        /// earlier saves in place.
        /// </summary>
        async Task SaveDataAsync() {
            // The employee is fetched again through the shared state, with a second argument of
            // true, rather than taken from Model.Employee. Only the remarks field is then changed
            // before saving.
            var employee = await EmployeesState.GetEntityAsync(Model.Employee.Id, true);
            employee.RisksAndDevicesRemarks = Model.Remarks;
            await EmployeesState.SaveEntityAsync(employee);

            // Keeps only rows whose device id is greater than zero, so unselected rows are
            // excluded. Each kept row's entity is passed through ShallowCopy before the fields
            // below are set.
            var currentEmployeeProtectionDevices = 
                Model.EmployeeProtectionDevices
                .Where(o => o.IdProtectionDevice > 0)
                .Select(o => o.EmployeeProtectionDevice.ShallowCopy()).ToArray();

            foreach (var employeeProtectionDevice in currentEmployeeProtectionDevices) {
                employeeProtectionDevice.IdDomain = AppCommons.AppContext.IdDomain;
                employeeProtectionDevice.IdEmployee = Model.Employee.Id;
                // A negative id marks a row created in this dialog and becomes 0 before sending.
                // For example, id -3 is sent as 0, while a loaded id of 12 is sent unchanged.
                if (employeeProtectionDevice.Id < 0L) {
                    employeeProtectionDevice.Id = 0L;
                }
            }

            // Sends the whole filtered array for this employee in one call, including rows that
            // were loaded and not edited.
            await ProtectionDeviceRpc.SaveEmployeeProtectionDevicesAsync(employee.Id, currentEmployeeProtectionDevices);

            // Same filtering and preparation as the device list above, applied to work risks whose
            // id is greater than zero.
            var currentEmployeeWorkRisks =
                Model.EmployeeWorkRisks
                .Where(o => o.IdWorkRisk > 0)
                .Select(o => o.EmployeeWorkRisk.ShallowCopy()).ToArray();

            foreach (var employeeWorkRisk in currentEmployeeWorkRisks) {
                employeeWorkRisk.IdDomain = AppCommons.AppContext.IdDomain;
                employeeWorkRisk.IdEmployee = Model.Employee.Id;
                if (employeeWorkRisk.Id < 0L) {
                    employeeWorkRisk.Id = 0L;
                }
            }

            await WorkRiskRpc.SaveEmployeeWorkRisksAsync(employee.Id, currentEmployeeWorkRisks);
        }

        /// <summary>
        /// Both close paths go through here. It hides the dialog whatever result is passed in.
        /// </summary>
        void CloseAndNotify(DialogClosedResult result) {
            Hide();
        }

        void Hide() {
            IsVisible = false;
            // Forces a render so that the early return in BuildRenderTree removes both the window
            // and the secondary dialog.
            StateHasChanged();
        }
        
        /// <summary>
        /// Runs the five loads one after another, then builds a new model from them. Rows and
        /// remarks from an earlier Show are discarded rather than merged.
        /// </summary>
        async Task LoadModelDataAsync(long idEmployee) {
            var employee = await EmployeesState.GetEntityAsync(idEmployee);
            var workRisks = await WorkRisksState.GetEntitiesAsync();
            var protectionDevices = await ProtectionDevicesState.GetEntitiesAsync();
            var employeeWorkRisks = await WorkRiskRpc.GetEmployeeWorkRisksAsync(idEmployee);
            var employeeProtectionDevices = await ProtectionDeviceRpc.GetEmployeeProtectionDevicesAsync(idEmployee);

            Model = new EmployeeRisksAndDevicesEditDialogModel(
                employee,
                workRisks,
                protectionDevices,
                employee.RisksAndDevicesRemarks,
                employeeWorkRisks,
                employeeProtectionDevices
            );
        }

        /// <summary>
        /// The public entry point. It is async void, so callers cannot await it. The dialog becomes
        /// visible only after loading completes, and if a load throws, it stays hidden.
        /// </summary>
        public async void Show(long idEmployee) {
            IdProvider.Reset();
            await LoadModelDataAsync(idEmployee);
            IsVisible = true;
            StateHasChanged();
        }
    }
}
