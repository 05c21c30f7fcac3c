/*
 * Shows a modal window in which the user picks which employee settings to overwrite on a batch of
 * employees, then sends that choice to the server. Show loads ten option lists from the shared
 * state services, builds a new model from them and makes the window visible. The render methods
 * then draw four tabs, where each setting has an assign check box that enables its value control.
 * Confirming validates the form, calls the employee RPC with the company id, the stored employee
 * ids and Model.Settings, and closes with Saved only when no error came back. Cancelling closes
 * with Cancel, and both paths hide the window before invoking the callback given to Show.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Accesses;
using Zenrinia.Spa.State.AccessesTmc;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Recalculations;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Companies.Employees.Dialogs.ApplySettings
{
    /// <summary>
    /// Builds its markup by hand in BuildRenderTree rather than from a template, so every helper
    /// takes explicit sequence numbers. The helpers wrap their output in OpenRegion so they can
    /// restart numbering at 0 and be called many times from one method.
    /// </summary>
    public class EmployeesApplySettingsDialog : ComponentBase
    {
        /// <summary>
        /// Supplies the company id used in the RPC call and the application state facade that wraps
        /// that call and returns any error it caught.
        /// </summary>
        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        /// <summary>
        /// Reset at the start of every Show; no other code in this component uses it.
        /// </summary>
        [Inject]
        private IdProviderService IdProvider { get; set; }

        /// <summary>
        /// Receives the bulk assignment of settings in ConfirmDialog.
        /// </summary>
        [Inject]
        private IEmployeeRpc EmployeeRpc { get; set; }

        /// <summary>
        /// This service and the shared state services that follow each supply one entity list,
        /// which Show turns into id/label options. The three time profile combo boxes all share the
        /// list that comes from this one.
        /// </summary>
        [Inject]
        private TimeProfilesSharedStateService TimeProfilesState { get; set; }

        [Inject]
        private AccessProfilesSharedStateService AccessProfilesState { get; set; }

        [Inject]
        private TmcAccessProfilesSharedStateService TmcAccessProfiles { get; set; }

        [Inject]
        private ReclassificationSchemasSharedStateService ReclassicifcationSchemasState { get; set; }

        [Inject]
        private RecalculationProfilesSharedStateService RecalculationProfilesState { get; set; }

        [Inject]
        private QualificationsSharedStateService QualificationsState { get; set; }

        [Inject]
        private EmployeeLevelsSharedStateService EmployeeLevelsState { get; set; }

        [Inject]
        private CostCentersSharedStateService CostCentersState { get; set; }

        [Inject]
        private EmployeeCompetencesSharedStateService EmployeeCompetencesState { get; set; }

        [Inject]
        private EmployeeTasksSharedStateService EmployeeTasksState { get; set; }

        /// <summary>
        /// Starts as an empty model so the property is never null before Show runs. Show replaces
        /// it with a model built from the loaded lists, so each opening gets a new object.
        /// </summary>
        private EmployeesApplySettingsDialogModel Model { get; set; } = new EmployeesApplySettingsDialogModel();

        /// <summary>
        /// Gates all rendering: while false, BuildRenderTree emits nothing, so the window, its
        /// controls and the validator inside it all leave the render tree.
        /// </summary>
        private bool IsVisible { get; set; }

        /// <summary>
        /// Assigned by the reference capture in BuildForms once the validator component renders,
        /// and null before that. ConfirmDialog is only reachable through buttons rendered in the
        /// same tree, after the validator.
        /// </summary>
        private AsFluentValidator Validator { get; set; }

        /// <summary>
        /// Employee ids to update, kept from the last Show call; empty until Show has run.
        /// </summary>
        private IEnumerable<long> _idEmployees = Enumerable.Empty<long>();
        /// <summary>
        /// Invoked with the close result after the window is hidden. It is null when Show got no
        /// callback, hence the null-conditional call.
        /// </summary>
        private Action<DialogClosedResult> _closedCallback;

        #region Callbacks

        /// <summary>
        /// Handler for the OK button. Because it is async void, the event callback treats it as
        /// finished at its first await and does not wait for the RPC call. The window closes itself
        /// later, once the call succeeds.
        /// </summary>
        private async void ConfirmDialog()
        {
            // When validation fails it returns here with the window still open and the entries
            // untouched, so the user can correct the form.
            if (!Validator.Context.Validate())
            {
                return;
            }

            // Envia la petición de actualizaciones al servidor
            var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                // Sends the whole Settings object, Assign flags and values together, for the
                // current company and every id passed to Show.
                await EmployeeRpc.AssignEmployeeSettingsAsync(AppCommons.AppContext.IdCompany, _idEmployees, Model.Settings);
            });

            // A non-null result means the call failed. The dialog stays open with its entries
            // intact, so the user can confirm again or cancel.
            if (error is not null)
                // ya se notifica en la infraestructura
                return;

            // Reached only on success. The callback receives Saved, which lets the caller tell
            // this close apart from a cancel.
            CloseAndNotify(DialogClosedResult.Saved);
        }

        /// <summary>
        /// Closes without contacting the server. The edits stay in Model until the next Show
        /// replaces it.
        /// </summary>
        private void CancelDialog()
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        }

        #endregion Callbacks

        /// <summary>
        /// Hides first and then notifies, so the callback runs with IsVisible already false. A
        /// callback that reopens the dialog through Show is therefore not undone by this method.
        /// </summary>
        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            _closedCallback?.Invoke(result);
        }

        /// <summary>
        /// StateHasChanged queues a render of this component, and with IsVisible false that render
        /// removes the window from the page.
        /// </summary>
        private void Hide() 
        {
            IsVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// Construye la cadena de texto para una opción <c>habilitar para editar</c> de un campo
        /// </summary>
        private static string GetEditFieldLabel(string fieldName) => $"{AppStrings.Commons_Edit} '{fieldName}'";

        /// <summary>
        /// Muestra el diálogo
        /// </summary>
        /// <param name="idEmployees">Ids de los empleados a los que afectan las opciones</param>
        /// <param name="closedCallback">Método a ejecutar al cerrar el diálogo</param>
        public async void Show(IEnumerable<long> idEmployees, Action<DialogClosedResult> closedCallback = null)
        {
            // Resetamos el Id Provider
            IdProvider.Reset();
            // The sequence is kept as given and not enumerated here, so a deferred query is
            // evaluated no earlier than when ConfirmDialog passes it to the RPC call.
            _idEmployees = idEmployees;
            
            // Obtiene las entidades y las traspasa al modelo
            var timeProfiles = (await TimeProfilesState.GetEntitiesAsync()).ToValueLabels();
            // The ten lists are awaited one after another, so opening takes the sum of their load
            // times, and the window stays hidden until the last list returns.
            var recalculationProfiles = (await RecalculationProfilesState.GetEntitiesAsync()).ToValueLabels();
            var reclassificationSchemas = (await ReclassicifcationSchemasState.GetEntitiesAsync()).ToValueLabels();
            var accessProfiles = (await AccessProfilesState.GetEntitiesAsync()).ToValueLabels();
            var tmcAccessProfiles = (await TmcAccessProfiles.GetEntitiesAsync()).ToValueLabels();
            var qualifications = (await QualificationsState.GetEntitiesAsync()).ToValueLabels();
            var employeeLevels = (await EmployeeLevelsState.GetEntitiesAsync()).ToValueLabels();
            var costCenters = (await CostCentersState.GetEntitiesAsync()).ToValueLabels();
            var employeeCompetences = (await EmployeeCompetencesState.GetEntitiesAsync()).ToValueLabels();
            var employeeTasks = (await EmployeeTasksState.GetEntitiesAsync()).ToValueLabels();
            
            // All loaded lists go into one new model, and the form is built around this object on
            // the next render.
            Model = new EmployeesApplySettingsDialogModel(timeProfiles, recalculationProfiles, reclassificationSchemas, accessProfiles, tmcAccessProfiles, 
                qualifications, employeeLevels, costCenters, employeeCompetences, employeeTasks);

            _closedCallback = closedCallback;
            // Set only after the model is complete, so no visible render can show a dialog whose
            // lists are still loading.
            IsVisible = true;
            
            // Show is called directly by the caller rather than as this component's own event
            // handler, so nothing else schedules a render of this component.
            StateHasChanged();
        }

        #region Render

        /// <summary>
        /// Emits a single modal window, or nothing when hidden. The sequence numbers here are
        /// literal constants so that Blazor's diff can match frames between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!IsVisible)
            {
                return;
            }

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "as-employees-apply-settings-dialog");
            // Always true at this point, because the hidden case returned earlier. Closing works
            // by dropping the window from the tree, not by changing this attribute.
            builder.AddAttribute(3, "IsVisible", IsVisible);
            // The title and the content are passed as render fragments, so the window component
            // places them and they are rebuilt whenever it renders.
            builder.AddAttribute(4, "Title", (RenderFragment)(title => title.AddContent(0, MainStrings.EmployeesApplySettingsDialog_Title)));
            builder.AddAttribute(5, "Content", (RenderFragment)BuildContent);
            builder.CloseComponent();
        }

        /// <summary>
        /// Contenido de la ventana: formulario y botones
        /// </summary>
        private void BuildContent(RenderTreeBuilder builder)
        {
            // The edit form receives the model. The validator rendered inside it by BuildForms is
            // the one that ConfirmDialog asks to validate.
            builder.OpenComponent<AsEditForm>(0);
            builder.AddAttribute(1, "Model", Model);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)BuildForms);
            builder.CloseComponent();

            // The button bar continues at sequence 3 because it sits in the same builder scope as
            // the form, outside any region.
            builder.OpenComponent<DefaultWindowButtons>(3);
            // Both callbacks use this component as receiver, so Blazor re-renders this dialog
            // after either handler runs.
            builder.AddAttribute(4, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(5, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        private void BuildForms(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(0);
            // Stores the live validator instance whenever this frame renders. This is the only
            // place Validator is assigned.
            builder.AddComponentReferenceCapture(1, component => Validator = (AsFluentValidator)component);
            builder.CloseComponent();

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "as-employees-apply-settings-dialog__forms");
            // The tab strip takes its tabs as child content built by BuildTabs.
            builder.OpenComponent<TelerikTabStrip>(4);
            builder.AddAttribute(5, "Class", "as-tab-strip");
            builder.AddAttribute(6, "ChildContent", (RenderFragment)BuildTabs);
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void BuildTabs(RenderTreeBuilder builder)
        {
            // Tab order follows these calls. Each AddTab opens its own region, so the numbers 0 to
            // 3 passed here only need to increase from one call to the next.
            AddTab(builder, 0, AppStrings.Employee, BuildEmployeeTab);
            AddTab(builder, 1, AppStrings.Commons_Attendances, BuildAttendanceTab);
            AddTab(builder, 2, AppStrings.Accesses, BuildAccessesTab);
            AddTab(builder, 3, AppStrings.Commons_Settings, BuildSettingsTab);
        }

        private void BuildEmployeeTab(RenderTreeBuilder builder)
        {
            // OpenFieldset uses sequences 0 and 1, so the rows here start at 2. Each row takes its
            // own number and the next for the div and its class, then two more for its controls.
            // For example, the row at 6 uses 6 and 7 for the div, 8 for the check box and 9 for
            // the combo box, and the next row starts at 10.
            OpenFieldset(builder);

            OpenSettingsRow(builder, 2, "qualification");
            // The check box sets the Assign flag, and the combo box next to it receives that same
            // flag as Enabled. So a value can be picked only for fields the user chose to
            // overwrite.
            AddCheckBox(builder, 4, DataStrings.Qualification, Model.Settings.AssignQualification, value => Model.Settings.AssignQualification = value);
            AddComboBox(builder, 5, Model.Qualifications, Model.Settings.AssignQualification, MainStrings.Qualification_None,
                Model.Settings.IdQualification, value => Model.Settings.IdQualification = value);
            // Closes the row div left open by OpenSettingsRow. Each row needs this close before
            // the next row opens.
            builder.CloseElement();

            OpenSettingsRow(builder, 6, "employee-level");
            AddCheckBox(builder, 8, DataStrings.EmployeeLevel, Model.Settings.AssignEmployeeLevel, value => Model.Settings.AssignEmployeeLevel = value);
            AddComboBox(builder, 9, Model.EmployeeLevels, Model.Settings.AssignEmployeeLevel, MainStrings.EmployeeLevel_None,
                Model.Settings.IdEmployeeLevel, value => Model.Settings.IdEmployeeLevel = value);
            builder.CloseElement();

            OpenSettingsRow(builder, 10, "cost-center");
            AddCheckBox(builder, 12, DataStrings.CostCenter, Model.Settings.AssignCostCenter, value => Model.Settings.AssignCostCenter = value);
            AddComboBox(builder, 13, Model.CostCenters, Model.Settings.AssignCostCenter, MainStrings.CostCenter_None,
                Model.Settings.IdCostCenter, value => Model.Settings.IdCostCenter = value);
            builder.CloseElement();

            OpenSettingsRow(builder, 14, "employee-competence");
            AddCheckBox(builder, 16, DataStrings.EmployeeCompetence, Model.Settings.AssignEmployeeCompetences, value => Model.Settings.AssignEmployeeCompetences = value);
            // Competences and tasks hold several ids, so they use a multi-select bound to a list
            // of ids instead of a single nullable id.
            AddMultiSelect(builder, 17, Model.EmployeeCompetences, DataStrings.Employees_IdEmployeeCompetences, Model.Settings.AssignEmployeeCompetences,
                MainStrings.EmployeeCompetence_None, Model.Settings.IdEmployeeCompetences, value => Model.Settings.IdEmployeeCompetences = value);
            builder.CloseElement();

            OpenSettingsRow(builder, 18, "employee-task");
            AddCheckBox(builder, 20, DataStrings.EmployeeTask, Model.Settings.AssignEmployeeTasks, value => Model.Settings.AssignEmployeeTasks = value);
            AddMultiSelect(builder, 21, Model.EmployeeTasks, DataStrings.Employees_IdEmployeeTasks, Model.Settings.AssignEmployeeTasks,
                MainStrings.EmployeeTask_None, Model.Settings.IdEmployeeTasks, value => Model.Settings.IdEmployeeTasks = value);
            builder.CloseElement();

            // Closes the fieldset opened at the start of this method.
            builder.CloseElement();
        }

        private void BuildAttendanceTab(RenderTreeBuilder builder)
        {
            OpenFieldset(builder);

            OpenSettingsRow(builder, 2, "time-profile");
            AddCheckBox(builder, 4, DataStrings.TimeProfile, Model.Settings.AssignTimeProfile, value => Model.Settings.AssignTimeProfile = value);
            // The first, second and third time profile combo boxes all draw from the same
            // Model.TimeProfiles list.
            AddComboBox(builder, 5, Model.TimeProfiles, Model.Settings.AssignTimeProfile, MainStrings.TimetableProfile_None,
                Model.Settings.IdTimeProfile, value => Model.Settings.IdTimeProfile = value);
            builder.CloseElement();

            OpenSettingsRow(builder, 6, "time-profile-valid-from");
            AddCheckBox(builder, 8, DataStrings.Employees_TimeProfileValidFrom, Model.Settings.AssignTimeProfileValidFrom, value => Model.Settings.AssignTimeProfileValidFrom = value);
            // The date pickers write to properties on the model itself, not on Model.Settings,
            // while their Assign flags live on Model.Settings.
            AddDatePicker(builder, 9, Model.Settings.AssignTimeProfileValidFrom, Model.TimeProfileValidFromValue, value => Model.TimeProfileValidFromValue = value);
            builder.CloseElement();

            OpenSettingsRow(builder, 10, "time-profile-2");
            AddCheckBox(builder, 12, DataStrings.Employees_IdTimeProfile2, Model.Settings.AssignTimeProfile2, value => Model.Settings.AssignTimeProfile2 = value);
            AddComboBox(builder, 13, Model.TimeProfiles, Model.Settings.AssignTimeProfile2, MainStrings.TimetableProfile_None,
                Model.Settings.IdTimeProfile2, value => Model.Settings.IdTimeProfile2 = value);
            builder.CloseElement();

            OpenSettingsRow(builder, 14, "time-profile-2-valid-from");
            AddCheckBox(builder, 16, DataStrings.Employees_TimeProfile2ValidFrom, Model.Settings.AssignTimeProfile2ValidFrom, value => Model.Settings.AssignTimeProfile2ValidFrom = value);
            AddDatePicker(builder, 17, Model.Settings.AssignTimeProfile2ValidFrom, Model.TimeProfile2ValidFromValue, value => Model.TimeProfile2ValidFromValue = value);
            builder.CloseElement();

            OpenSettingsRow(builder, 18, "time-profile-3");
            AddCheckBox(builder, 20, DataStrings.Employees_IdTimeProfile3, Model.Settings.AssignTimeProfile3, value => Model.Settings.AssignTimeProfile3 = value);
            AddComboBox(builder, 21, Model.TimeProfiles, Model.Settings.AssignTimeProfile3, MainStrings.TimetableProfile_None,
                Model.Settings.IdTimeProfile3, value => Model.Settings.IdTimeProfile3 = value);
            builder.CloseElement();

            OpenSettingsRow(builder, 22, "time-profile-3-valid-from");
            AddCheckBox(builder, 24, DataStrings.Employees_TimeProfile3ValidFrom, Model.Settings.AssignTimeProfile3ValidFrom, value => Model.Settings.AssignTimeProfile3ValidFrom = value);
            AddDatePicker(builder, 25, Model.Settings.AssignTimeProfile3ValidFrom, Model.TimeProfile3ValidFromValue, value => Model.TimeProfile3ValidFromValue = value);
            builder.CloseElement();

            OpenSettingsRow(builder, 26, "recalculation-profile");
            AddCheckBox(builder, 28, DataStrings.RecalculationProfile, Model.Settings.AssignRecalculationProfile, value => Model.Settings.AssignRecalculationProfile = value);
            AddComboBox(builder, 29, Model.RecalculationProfiles, Model.Settings.AssignRecalculationProfile, MainStrings.RecalculationProfile_None,
                Model.Settings.IdRecalculationProfile, value => Model.Settings.IdRecalculationProfile = value);
            builder.CloseElement();

            OpenSettingsRow(builder, 30, "reclassification-schema");
            AddCheckBox(builder, 32, DataStrings.ReclassificationSchema, Model.Settings.AssignReclassificationSchema, value => Model.Settings.AssignReclassificationSchema = value);
            AddComboBox(builder, 33, Model.ReclassificationSchemas, Model.Settings.AssignReclassificationSchema, MainStrings.ReclassificationSchema_None,
                Model.Settings.IdReclassificationSchema, value => Model.Settings.IdReclassificationSchema = value);
            builder.CloseElement();

            // Closes the fieldset; the last row used sequences 30 to 33.
            builder.CloseElement();
        }

        private void BuildAccessesTab(RenderTreeBuilder builder)
        {
            OpenFieldset(builder);

            OpenSettingsRow(builder, 2, "accesses-enabled");
            // On/off settings use two check boxes. The first, labelled through GetEditFieldLabel
            // as the edit text followed by the field name in single quotes, sets the Assign flag.
            // The second holds the value and receives that flag as its enabled state.
            AddCheckBox(builder, 4, GetEditFieldLabel(DataStrings.Employees_AccessesEnabled), Model.Settings.AssignAccessesEnabled, value => Model.Settings.AssignAccessesEnabled = value);
            AddCheckBox(builder, 5, DataStrings.Employees_AccessesEnabled, Model.Settings.AccessesEnabled, value => Model.Settings.AccessesEnabled = value,
                Model.Settings.AssignAccessesEnabled);
            builder.CloseElement();

            OpenSettingsRow(builder, 6, "access-profile");
            AddCheckBox(builder, 8, DataStrings.AccessProfile, Model.Settings.AssignAccessProfile, value => Model.Settings.AssignAccessProfile = value);
            AddComboBox(builder, 9, Model.AccessProfiles, Model.Settings.AssignAccessProfile, MainStrings.AccessProfile_None,
                Model.Settings.IdAccessProfile, value => Model.Settings.IdAccessProfile = value);
            builder.CloseElement();

            OpenSettingsRow(builder, 10, "tmc-access-profile");
            AddCheckBox(builder, 12, DataStrings.TmcAccessProfile, Model.Settings.AssignTmcAccessProfile, value => Model.Settings.AssignTmcAccessProfile = value);
            // The TMC profile uses its own option list and writes IdAccessProfileTmc, separate
            // from the access profile above.
            AddComboBox(builder, 13, Model.TmcAccessProfiles, Model.Settings.AssignTmcAccessProfile, MainStrings.AccessProfile_None,
                Model.Settings.IdAccessProfileTmc, value => Model.Settings.IdAccessProfileTmc = value);
            builder.CloseElement();

            builder.CloseElement();
        }

        private void BuildSettingsTab(RenderTreeBuilder builder)
        {
            OpenFieldset(builder);

            OpenSettingsRow(builder, 2, "enable-mobile-app");
            // Same paired pattern as the accesses tab: the value box below can be changed only
            // while AssignEnableMobileApp is true.
            AddCheckBox(builder, 4, GetEditFieldLabel(DataStrings.Employees_EnableMobileApp), Model.Settings.AssignEnableMobileApp, value => Model.Settings.AssignEnableMobileApp = value);
            AddCheckBox(builder, 5, DataStrings.Employees_EnableMobileApp, Model.Settings.EnableMobileApp, value => Model.Settings.EnableMobileApp = value,
                Model.Settings.AssignEnableMobileApp);
            builder.CloseElement();

            OpenSettingsRow(builder, 6, "disable-mobile-clocking");
            AddCheckBox(builder, 8, GetEditFieldLabel(DataStrings.Employees_DisableMobileClocking), Model.Settings.AssignDisableMobileClocking, value => Model.Settings.AssignDisableMobileClocking = value);
            AddCheckBox(builder, 9, DataStrings.Employees_DisableMobileClocking, Model.Settings.DisableMobileClocking, value => Model.Settings.DisableMobileClocking = value,
                Model.Settings.AssignDisableMobileClocking);
            builder.CloseElement();

            OpenSettingsRow(builder, 10, "disable-mobile-portal");
            AddCheckBox(builder, 12, GetEditFieldLabel(DataStrings.Employees_DisableMobilePortal), Model.Settings.AssignDisableMobilePortal, value => Model.Settings.AssignDisableMobilePortal = value);
            AddCheckBox(builder, 13, DataStrings.Employees_DisableMobilePortal, Model.Settings.DisableMobilePortal, value => Model.Settings.DisableMobilePortal = value,
                Model.Settings.AssignDisableMobilePortal);
            builder.CloseElement();

            // Closes the fieldset; this tab uses sequences 2 to 13.
            builder.CloseElement();
        }

        /// <summary>
        /// Añade una pestaña con su título y contenido
        /// </summary>
        private static void AddTab(RenderTreeBuilder builder, int sequence, string title, RenderFragment content)
        {
            // The region gives each tab its own sequence space, so the fixed numbers 0 to 2 inside
            // stay valid no matter how many tabs are added.
            builder.OpenRegion(sequence);
            builder.OpenComponent<TabStripTab>(0);
            builder.AddAttribute(1, "Title", title);
            // The tab body is passed as a fragment and built by the given method whenever the tab
            // renders its content.
            builder.AddAttribute(2, "ChildContent", content);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Abre el fieldset del formulario de una pestaña (usa las secuencias 0 y 1)
        /// </summary>
        private static void OpenFieldset(RenderTreeBuilder builder)
        {
            // Left open on purpose: the calling tab method adds its rows and then closes it, which
            // is why every tab method ends with an extra CloseElement.
            builder.OpenElement(0, "fieldset");
            builder.AddAttribute(1, "class", "as-employees-apply-settings-dialog__form grid-form");
        }

        /// <summary>
        /// Abre una fila de opción (usa las secuencias <paramref name="sequence"/> y la siguiente)
        /// </summary>
        private static void OpenSettingsRow(RenderTreeBuilder builder, int sequence, string modifier)
        {
            // Also left open, because the caller adds the row's controls and then closes the div.
            // A row with modifier cost-center gets the class
            // as-employees-apply-settings-dialog__cost-center as-settings-row.
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", $"as-employees-apply-settings-dialog__{modifier} as-settings-row");
        }

        /// <summary>
        /// Wraps the check box in a region at the caller's sequence, so the frames inside can
        /// number from 0 on every call.
        /// </summary>
        private void AddCheckBox(RenderTreeBuilder builder, int sequence, string label, bool value, Action<bool> valueChanged, bool? enabled = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<AsCheckBox>(0);
            builder.AddAttribute(1, "Label", label);
            // Enabled is added only when a value is given. Assign check boxes pass none and keep
            // the component's default, while value check boxes pass their Assign flag. Skipping
            // sequence 2 is fine because the numbers still increase.
            if (enabled.HasValue)
            {
                builder.AddAttribute(2, "Enabled", enabled.Value);
            }
            builder.AddAttribute(3, "Value", value);
            // Created with this component as receiver, so every change re-renders this dialog and
            // the dependent controls pick up their new Enabled state.
            builder.AddAttribute(4, "ValueChanged", EventCallback.Factory.Create<bool>(this, valueChanged));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private void AddComboBox(RenderTreeBuilder builder, int sequence, IEnumerable<LongValueLabel> data, bool enabled, string placeholder,
            long? value, Action<long?> valueChanged)
        {
            // Same region scheme as the check box. The placeholder is the none text supplied by
            // each row, and the value is a nullable id.
            builder.OpenRegion(sequence);
            builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(0);
            builder.AddAttribute(1, "Data", data);
            builder.AddAttribute(2, "Enabled", enabled);
            builder.AddAttribute(3, "Placeholder", placeholder);
            builder.AddAttribute(4, "Value", value);
            builder.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create<long?>(this, valueChanged));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private void AddMultiSelect(RenderTreeBuilder builder, int sequence, IEnumerable<LongValueLabel> data, string label, bool enabled, string placeholder,
            List<long> value, Action<List<long>> valueChanged)
        {
            builder.OpenRegion(sequence);
            // Uses long as its item value type, whereas the combo box uses long?, because the
            // selection here is a list of ids.
            builder.OpenComponent<AsCheckedMultiSelect<LongValueLabel, long>>(0);
            builder.AddAttribute(1, "Data", data);
            builder.AddAttribute(2, "Label", label);
            builder.AddAttribute(3, "Enabled", enabled);
            // The label is passed in but hidden, since the row's check box already shows the field
            // name.
            builder.AddAttribute(4, "ShowLabel", false);
            builder.AddAttribute(5, "Placeholder", placeholder);
            builder.AddAttribute(6, "Value", value);
            builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<List<long>>(this, valueChanged));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// The nullable DateTime lets the picker hold no date. Callers pass the matching Assign
        /// flag as enabled.
        /// </summary>
        private void AddDatePicker(RenderTreeBuilder builder, int sequence, bool enabled, DateTime? value, Action<DateTime?> valueChanged)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<AsDatePicker<DateTime?>>(0);
            builder.AddAttribute(1, "Enabled", enabled);
            builder.AddAttribute(2, "Value", value);
            builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, valueChanged));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        #endregion Render
    }
}
