/*
 * Renders a payroll-file export form with two tabs: a settings tab and an employees tab. The
 * settings tab holds the filename, date range, file format, custom format, saved export
 * configuration and the pay codes to export. The employees tab is backed by a JS grid. On init it
 * builds the model from the current company, loads the export configurations (staying subscribed
 * to their changes until Dispose), loads the custom formats and then fills the employee list.
 * Changing either date or the included-employees parameter reloads that list, keeping the earlier
 * selection and selecting newly visible rows. A parent calls ExportPayFileAsync, which validates,
 * sends the model and chosen employees to the export RPC, then either reports a queued export task
 * or downloads the file, warning or asking for confirmation when working-day anomalies come back.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.Data.Export.PayFileExport;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Export.PayFileExport;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Application.Data;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Companies.PayExportConfigurations;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.State.Companies.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Data;
using Zenrinia.Grpc.Shared;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Export.Attendance.PayExport;

public class PayExportComponent : ComponentBase, IDisposable
{
  #region Private properties

    /// <summary>
    /// Backing field for IdIncludeOnlyEmployees; while it is empty the employee list is not
    /// narrowed, because LoadEmployeesAsync filters on it only when it has at least one element.
    /// </summary>
    private System.Collections.Generic.IEnumerable<long> _includeOnlyIdEmployees = Enumerable.Empty<long>();

  #endregion // Private properties



  #region Cascaded members

    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject] private CompaniesSharedStateService CompaniesState { get; set; } = null!;

    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;

    [Inject] private IdProviderService IdProvider { get; set; } = null!;

    [Inject] private PayExportConfigurationsSharedStateService PayExportConfigurationsState { get; set; } = null!;

    [Inject] private CustomConfigurationsSharedStateService CustomConfigurationsState { get; set; } = null!;

    [Inject] private IPayFileExportRpc PayFileExportRpc { get; set; } = null!;

    [Inject] private EmployeesSharedStateService EmployeesState { get; set; } = null!;

    [Inject] private LoggedInUserStateService LoggedInUserState { get; set; } = null!;



    /// <summary>
    /// Replaced in SetupModelAsync by a model built from the company, so the bindings below read
    /// the new instance only after initialization has reached that step.
    /// </summary>
    private PayExportDialogModel Model { get; set; } = new PayExportDialogModel();

    /// <summary>
    /// Rows of the employees grid. LoadEmployeesAsync assigns a new collection each time rather
    /// than editing this one, and CreateExportFileAsync falls back to all of these ids when the
    /// grid has nothing selected.
    /// </summary>
    private System.Collections.ObjectModel.ObservableCollection<PayExportDataView> DataItems { get; set; } = new();
    
    /// <summary>
    /// Captured from the render tree in BuildSettingsForm; ExportPayFileAsync calls ValidateAsync
    /// on it, so the settings form must have rendered before an export is requested.
    /// </summary>
    private AsFluentValidator Validator { get; set; } = null!;

    private PayExportConfigurationEditDialog PayExportConfigurationEditDialog { get; set; } = null!;

    private NoteEditDialog NoteEditDialog { get; set; } = null!;
    
    /// <summary>
    /// Captured in BuildEmployeesTab and null until that grid has rendered, which is why every use
    /// goes through a null check or null-conditional call.
    /// </summary>
    private JsGridBase<PayExportDataView> JsGrid { get; set; } = null!;

  #endregion


  #region Parameters

    /// <summary>
    /// Setting the parameter starts LoadEmployeesAsync without awaiting its task and requests a
    /// render at once; the reload calls StateHasChanged again when it finishes.
    /// </summary>
    [Parameter]
    public System.Collections.Generic.IEnumerable<long> IdIncludeOnlyEmployees
    {
        get
        {
            return _includeOnlyIdEmployees;
        }
        set
        {
            _includeOnlyIdEmployees = value;
            LoadEmployeesAsync();
            StateHasChanged();
        }
    }

  #endregion


  #region ComponentBase lifecycle

    protected override async Task OnInitializedAsync()
    {
        await InitAsync();
    }
    
    /// <summary>
    /// Focuses the filename box once, after the first render that reaches this point; the selector
    /// uses the same IdProvider key "filename" that BuildSettingsForm gives the text box, so both
    /// must stay in step.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;

            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("filename"), true);
        }
    }

    /// <summary>
    /// The grid can only be configured once its component has rendered and the reference is
    /// captured, so this waits for JsGrid to be non-null. The flag keeps SetupGridAsync from
    /// running again on later renders, and the rows loaded before that moment are pushed in right
    /// after setup.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!_gridConfigured && JsGrid != null)
        {
            _gridConfigured = true;

            await SetupGridAsync();

            JsGrid?.SetDataSource(DataItems.ToArray());
        }
    }

    /// <summary>
    /// Set after the first focus attempt; InitAsync clears it so focusing happens once per
    /// initialization.
    /// </summary>
    private bool _defaultFocusSet;

    /// <summary>
    /// Guards the one-time grid setup in OnAfterRenderAsync.
    /// </summary>
    private bool _gridConfigured;

    /// <summary>
    /// Removes the handler added in SetupModelAsync, so later changes to the shared configurations
    /// state no longer reload this component's list.
    /// </summary>
    public void Dispose()
    {
        PayExportConfigurationsState.Unsubscribe(HandlePayExportConfigurationsStateChanged);
    }

  #endregion // ComponentBase lifecycle


  #region Rendering

    /// <summary>
    /// Each RenderFragment lambda gets its own builder, so sequence numbers inside the tabs restart
    /// at 0 without clashing with those here. The two dialogs sit outside the tab strip and are
    /// captured by reference so the handlers can call Show on them.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Telerik.Blazor.Components.TelerikTabStrip>(0);
        builder.AddAttribute(1, "Class", "as-tab-strip");
        // Keeps each tab's content in place while the other tab is shown, so the grid and its
        // selection are not rebuilt by switching tabs.
        builder.AddAttribute(2, "PersistTabContent", true);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(tabs =>
        {
            tabs.OpenComponent<Telerik.Blazor.Components.TabStripTab>(0);
            tabs.AddAttribute(1, "Title", AppStrings.Commons_Settings);
            tabs.AddAttribute(2, "ChildContent", (RenderFragment)BuildSettingsTab);
            tabs.CloseComponent();

            tabs.OpenComponent<Telerik.Blazor.Components.TabStripTab>(3);
            tabs.AddAttribute(4, "Title", AppStrings.Commons_EmployeesSelection);
            tabs.AddAttribute(5, "ChildContent", (RenderFragment)BuildEmployeesTab);
            tabs.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<PayExportConfigurationEditDialog>(4);
        builder.AddComponentReferenceCapture(5, o => PayExportConfigurationEditDialog = (PayExportConfigurationEditDialog)o);
        builder.CloseComponent();

        builder.OpenComponent<NoteEditDialog>(6);
        builder.AddAttribute(7, "TitleOverride", MainStrings.PayExportDialog_NoteEditTitle);
        builder.AddAttribute(8, "Placeholder", MainStrings.PayExportDialog_NoteEditPlaceholder);
        builder.AddComponentReferenceCapture(9, o => NoteEditDialog = (NoteEditDialog)o);
        builder.CloseComponent();
    }

    private void BuildSettingsTab(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsEditForm>(0);
        builder.AddAttribute(1, "Model", Model);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)BuildSettingsForm);
        builder.CloseComponent();
    }

    /// <summary>
    /// The validator is rendered first inside the form and captured; the fieldset below holds every
    /// settings control, each bound through a Validate expression so messages attach to the
    /// matching model property.
    /// </summary>
    private void BuildSettingsForm(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsFluentValidator>(0);
        builder.AddComponentReferenceCapture(1, o => Validator = (AsFluentValidator)o);
        builder.CloseComponent();

        builder.OpenElement(2, "fieldset");
        builder.AddAttribute(3, "class", "as-pay-export-dialog__form grid-form");
        builder.AddAttribute(4, "style", "max-width: 600px;");

        // --- Filename --- //

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-pay-export-dialog__filename");
        builder.OpenComponent<AsTextBox>(7);
        builder.AddAttribute(8, "Id", IdProvider.GetId("filename"));
        builder.AddAttribute(9, "Label", AppStrings.Commons_Filename);
        builder.AddAttribute(10, "Validate", (Expression<Func<string>>)(() => Model.Filename));
        builder.AddAttribute(11, "Value", Model.Filename);
        builder.AddAttribute(12, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Filename = value));
        builder.CloseComponent();
        builder.CloseElement();

        // --- From date --- //

        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "as-pay-export-dialog__from-date");
        builder.OpenComponent<AsDatePicker<DateTime>>(15);
        builder.AddAttribute(16, "Id", IdProvider.GetId("from-date"));
        builder.AddAttribute(17, "Label", AppStrings.Commons_FromDate);
        builder.AddAttribute(18, "Value", Model.FromDate);
        // Dates go through handlers rather than plain assignment so that a real change also
        // reloads the employee list, whose filter depends on the range.
        builder.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, HandleFromDateValueChange));
        builder.AddAttribute(20, "Validate", (Expression<Func<DateTime>>)(() => Model.FromDate));
        builder.CloseComponent();
        builder.CloseElement();

        // --- To date --- //

        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "as-pay-export-dialog__to-date");
        builder.OpenComponent<AsDatePicker<DateTime>>(23);
        builder.AddAttribute(24, "Id", IdProvider.GetId("to-date"));
        builder.AddAttribute(25, "Label", AppStrings.Commons_ToDate);
        builder.AddAttribute(26, "Value", Model.ToDate);
        builder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, HandleToDateValueChange));
        builder.AddAttribute(28, "Validate", (Expression<Func<DateTime>>)(() => Model.ToDate));
        builder.CloseComponent();
        builder.CloseElement();

        // --- Export type --- //

        builder.OpenElement(29, "div");
        builder.AddAttribute(30, "class", "as-pay-export-dialog__export-type");
        builder.OpenComponent<AsDropDownList<TypedValueLabelItem<PayFileFormat>, PayFileFormat>>(31);
        builder.AddAttribute(32, "Id", IdProvider.GetId("export-type"));
        builder.AddAttribute(33, "Data", Model.PayFileFormats);
        builder.AddAttribute(34, "Label", AppStrings.Commons_PayFileFormat);
        builder.AddAttribute(35, "Validate", (Expression<Func<PayFileFormat>>)(() => Model.PayFileFormatSelected));
        builder.AddAttribute(36, "Value", Model.PayFileFormatSelected);
        builder.AddAttribute(37, "ValueChanged", EventCallback.Factory.Create<PayFileFormat>(this, value => Model.PayFileFormatSelected = value));
        builder.CloseComponent();
        builder.CloseElement();

        // --- Format options --- //

        builder.OpenElement(38, "div");
        builder.AddAttribute(39, "class", "as-pay-export-dialog__pay-format-options-button");
        builder.OpenComponent<AsButton>(40);
        builder.AddAttribute(41, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleFormatOptionsButtonClicked));
        builder.AddAttribute(42, "ChildContent", (RenderFragment)(content =>
        {
            content.AddContent(0, AppStrings.Commons_FormatOptions + "...");
        }));
        builder.CloseComponent();
        builder.CloseElement();

        // --- Custom pay format --- //

        builder.OpenElement(43, "div");
        builder.AddAttribute(44, "class", "as-pay-export-dialog__custom-pay-format");
        builder.OpenComponent<AsDropDownList<LongValueLabel, long?>>(45);
        builder.AddAttribute(46, "Id", IdProvider.GetId("custom-pay-format"));
        // Whether the custom format can be picked is decided by the model, not by this component.
        builder.AddAttribute(47, "IsEnabled", Model.CustomPayFormatSelectionEnabled);
        builder.AddAttribute(48, "Data", Model.CustomPayFormatConfigurations);
        builder.AddAttribute(49, "Label", AppStrings.Commons_CustomFormat);
        builder.AddAttribute(50, "ShowDefaultItem", true);
        builder.AddAttribute(51, "Validate", (Expression<Func<long?>>)(() => Model.IdCustomPayFormat));
        builder.AddAttribute(52, "Value", Model.IdCustomPayFormat);
        builder.AddAttribute(53, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdCustomPayFormat = value));
        builder.CloseComponent();
        builder.CloseElement();

        // --- Pay export configuration --- //

        builder.OpenElement(54, "div");
        builder.AddAttribute(55, "class", "as-pay-export-dialog__pay-export-configuration");
        builder.OpenComponent<AsDropDownList<LongValueLabel, long?>>(56);
        builder.AddAttribute(57, "Id", IdProvider.GetId("pay-export-configuration"));
        builder.AddAttribute(58, "Data", Model.PayExportConfigurations);
        builder.AddAttribute(59, "Label", AppStrings.Commons_Configuration);
        builder.AddAttribute(60, "ShowDefaultItem", true);
        builder.AddAttribute(61, "Validate", (Expression<Func<long?>>)(() => Model.IdPayExportConfiguration));
        builder.AddAttribute(62, "Value", Model.IdPayExportConfiguration);
        builder.AddAttribute(63, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdPayExportConfiguration = value));
        builder.CloseComponent();
        builder.CloseElement();

        // Add, edit and delete all work on the configuration chosen in the dropdown above;
        // refreshing the list after a save is left to the state subscription.
        builder.OpenElement(64, "div");
        builder.AddAttribute(65, "class", "as-pay-export-dialog__pay-export-configuration-buttons");

        builder.OpenComponent<AsButton>(66);
        builder.AddAttribute(67, "IconClass", "fas fa-plus as-color-success");
        builder.AddAttribute(68, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleButtonAddConfigurationClicked));
        builder.CloseComponent();

        builder.OpenComponent<AsButton>(69);
        builder.AddAttribute(70, "IconClass", "fas fa-pen");
        builder.AddAttribute(71, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleButtonEditConfigurationClicked));
        builder.CloseComponent();

        builder.OpenComponent<AsButton>(72);
        builder.AddAttribute(73, "IconClass", "fas fa-trash-alt as-color-danger");
        builder.AddAttribute(74, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleButtonDeleteConfigurationClicked));
        builder.CloseComponent();

        builder.CloseElement();

        // --- Codes to export --- //

        builder.OpenElement(75, "div");
        builder.AddAttribute(76, "class", "as-pay-export-dialog__codes-to-export");

        builder.OpenElement(77, "label");
        builder.AddContent(78, MainStrings.PayExportDialog_CodesToExport);
        builder.AddContent(79, ":");
        builder.CloseElement();

        builder.OpenElement(80, "div");
        builder.AddAttribute(81, "class", "as-pay-export-dialog__export-code-1");
        builder.OpenComponent<AsCheckBox>(82);
        builder.AddAttribute(83, "Id", IdProvider.GetId("export-code-1"));
        // Each checkbox is enabled or disabled by a model flag, and the value still binds through
        // the model either way.
        builder.AddAttribute(84, "Enabled", Model.CanSetExportPayCode1);
        builder.AddAttribute(85, "Label", DataStrings.BaseVoices_ExportPayCode1);
        builder.AddAttribute(86, "Validate", (Expression<Func<bool>>)(() => Model.ExportPayCode1));
        builder.AddAttribute(87, "Value", Model.ExportPayCode1);
        builder.AddAttribute(88, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.ExportPayCode1 = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(89, "div");
        builder.AddAttribute(90, "class", "as-pay-export-dialog__export-code-2");
        builder.OpenComponent<AsCheckBox>(91);
        builder.AddAttribute(92, "Id", IdProvider.GetId("export-code-2"));
        builder.AddAttribute(93, "Enabled", Model.CanSetExportPayCode2);
        builder.AddAttribute(94, "Label", DataStrings.BaseVoices_ExportPayCode2);
        builder.AddAttribute(95, "Validate", (Expression<Func<bool>>)(() => Model.ExportPayCode2));
        builder.AddAttribute(96, "Value", Model.ExportPayCode2);
        builder.AddAttribute(97, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.ExportPayCode2 = value));
        builder.CloseComponent();
        builder.CloseElement();

        // Shows the model's cross-field rule that at least one code or a configuration is chosen;
        // it is bound to a computed bool, so no single input owns this message.
        builder.OpenComponent<ValidationMessage<bool>>(98);
        builder.AddAttribute(99, "For", (Expression<Func<bool>>)(() => Model.AtLeastOneCodeOrConfigurationSelected));
        builder.CloseComponent();

        builder.CloseElement();

        builder.CloseElement();
    }

    private void BuildEmployeesTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-pay-export-dialog__grid-employees");
        // Only the grid id and toolbar switches are set here; columns come later from
        // SetupGridAsync.
        builder.OpenComponent<JsGridBase<PayExportDataView>>(2);
        builder.AddAttribute(3, "GridId", "pay-export-employees");
        builder.AddAttribute(4, "ShowGroupCommand", false);
        builder.AddAttribute(5, "ShowSettingsCommand", false);
        builder.AddAttribute(6, "HideEditingToolBar", true);
        builder.AddComponentReferenceCapture(7, o => JsGrid = (JsGridBase<PayExportDataView>)o);
        builder.CloseComponent();
        builder.CloseElement();
    }

  #endregion // Rendering


  #region Handlers

    /// <summary>
    /// Reloads only when the date really differs, so picking the same value again triggers no
    /// employee query.
    /// </summary>
    private void HandleFromDateValueChange(DateTime date)
    {
        if (Model.FromDate != date)
        {
            Model.FromDate = date;
            LoadEmployeesAsync();
        }
    }

    /// <summary>
    /// Same rule as the from date: an unchanged value does not reload the employees.
    /// </summary>
    private void HandleToDateValueChange(DateTime date)
    {
        if (Model.ToDate != date)
        {
            Model.ToDate = date;
            LoadEmployeesAsync();
        }
    }

    /// <summary>
    /// Passed to JsGrid.SetupAsync as the column callback. It gives fixed widths to the Id,
    /// employee name and registration number columns and leaves every other column at the grid's
    /// default; columns with no field descriptor are skipped.
    /// </summary>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field == null)
        {
            return;
        }

        FieldDescriptor field = args.Field;
        GridColumnDefinition column = args.Column;

        switch (field.Name)
        {
            case nameof(PayExportDataView.Id):
                column.Width = "100px";
                break;

            case nameof(PayExportDataView.EmployeeName):
                column.Width = "200px";
                break;

            case nameof(PayExportDataView.RegistrationNumber):
                column.Width = "100px";
                break;
        }
    }

    /// <summary>
    /// The options are fetched inside the wait-and-catch wrapper; if none come back, options stays
    /// null and no dialog opens. When the note dialog is confirmed, the edited text is written back
    /// into the same object and saved through the RPC, outside that wrapper.
    /// </summary>
    private async void HandleFormatOptionsButtonClicked(MouseEventArgs a)
    {
        PayFileFormatOptions? options = null;

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            async() =>
            {
                options = await PayFileExportRpc.GetPayFileFormatOptionsAsync(AppCommons.AppContext.IdCompany);
            }
        );

        if (options == null)
        {
            return;
        }

        NoteEditDialog.Show(
            options.Options,
            "nota: il titolo è definito in razor",
            true,
            async(DialogResult result, string value) =>
            {
                if (result == DialogResult.Ok)
                {
                    options.Options = value;

                    await PayFileExportRpc.SavePayFileFormatOptionsAsync(AppCommons.AppContext.IdCompany, options);
                }
            }
        );
    }

    /// <summary>
    /// A new configuration starts with both code flags on and the current company id; saving it and
    /// refreshing the dropdown are left to the dialog and the state subscription.
    /// </summary>
    private void HandleButtonAddConfigurationClicked(MouseEventArgs a)
    {
        PayExportConfiguration entity = new PayExportConfiguration() {
			ExportPayCodes1 = true,
			ExportPayCodes2 = true,
			IdCompany = AppCommons.AppContext.IdCompany 
		};

        PayExportConfigurationEditDialog.Show(entity, null);
    }

    /// <summary>
    /// A null or 0 selection counts as none chosen. The entity is fetched from the shared state
    /// before editing, and nothing opens if that returns null.
    /// </summary>
    private async void HandleButtonEditConfigurationClicked(MouseEventArgs a)
    {
        long idEntity = Model.IdPayExportConfiguration ?? 0;

        if (idEntity == 0)
        {
            return;
        }

        PayExportConfiguration? entity = null;

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            async() =>
            {
                entity = await PayExportConfigurationsState.GetEntityAsync(idEntity);
            }
        );

        if (entity == null)
        {
            return;
        }

        PayExportConfigurationEditDialog.Show(entity, null);
    }

    /// <summary>
    /// Deletes the chosen configuration through the shared state, then removes the matching
    /// dropdown item locally, inside the same wrapped operation, so the item is only removed if the
    /// delete call did not throw.
    /// </summary>
    private async void HandleButtonDeleteConfigurationClicked(MouseEventArgs a)
    {
        long idEntity = Model.IdPayExportConfiguration ?? 0;

        if (idEntity == 0)
        {
            return;
        }

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing,
            async()=>
            {
                await PayExportConfigurationsState.DeleteEntityAsync(idEntity);

                LongValueLabel? toDelete = Model.PayExportConfigurations.FirstOrDefault(o => o.Value == idEntity);

                if (toDelete != null)
                {
                    Model.PayExportConfigurations.Remove(toDelete);
                }
            }
        );
    }

    /// <summary>
    /// Subscription callback: any change in the configurations state rebuilds the dropdown list.
    /// </summary>
    private Task HandlePayExportConfigurationsStateChanged(StateChangedEventArgs a)
    {
        return LoadPayExportConfigurationsAsync();
    }

  #endregion // Handlers


  #region Private methods

    /// <summary>
    /// Order matters: Model is replaced first so that the loads below fill the new instance, and
    /// the subscription is added only after the first load has filled the list. Custom formats are
    /// restricted to the PayExportFormat type for the current company group and company.
    /// </summary>
    private async Task SetupModelAsync()
    {
        long idCompany = AppCommons.AppContext.IdCompany;

        // --- Company --- //

        Company2 company = await CompaniesState.GetEntityAsync(idCompany);

        Model = new PayExportDialogModel(company);


        // --- Pay export configuration --- //

        await LoadPayExportConfigurationsAsync();

        // From here on, any change to the shared configurations state reloads this list, until
        // Dispose unsubscribes.
        PayExportConfigurationsState.Subscribe(HandlePayExportConfigurationsStateChanged);
        
        // --- Custom configurations --- //

        var list = await CustomConfigurationsState.GetByTypeAndOwnerAsync(
            CustomConfigurationType.PayExportFormat,
            AppCommons.AppContext.IdCompaniesGroup,
            AppCommons.AppContext.IdCompany
        );

        IEnumerable<LongValueLabel> customPayFormatConfigurations = list.ToValueLabelsWith(nameof(CustomConfiguration2.Name));

        Model.CustomPayFormatConfigurations = customPayFormatConfigurations;
    }

    /// <summary>
    /// Rebuilds the list in place with Clear and AddRange, so the dropdown keeps the same
    /// collection, then keeps the earlier selection only if its id is still present. For example,
    /// with 7 selected and a reload that no longer holds 7, the selection becomes null; if 7
    /// remains it stays 7.
    /// </summary>
    private async Task LoadPayExportConfigurationsAsync()
    {
        long? idSelected = Model.IdPayExportConfiguration;

        var list = await PayExportConfigurationsState.GetEntitiesAsync();

        IEnumerable<LongValueLabel> payExportConfigurations = list.ToValueLabelsWith(nameof(PayExportConfiguration.Name));

        Model.PayExportConfigurations.Clear();
        
        Model.PayExportConfigurations.AddRange(payExportConfigurations);

        LongValueLabel? find = payExportConfigurations.FirstOrDefault(o => o.Value == idSelected);

        if (find != null)
        {
            Model.IdPayExportConfiguration = idSelected;
        }
        else
        {
            Model.IdPayExportConfiguration = null;
        }

        StateHasChanged();
    }
    
    /// <summary>
    /// The employee ids sent are the grid selection when it has any, otherwise every row currently
    /// in DataItems. With 12 rows and 3 selected, 3 ids go out; with none selected, all 12 do. A
    /// null result ends the call without any message or download.
    /// </summary>
    private async Task CreateExportFileAsync(bool createAsExportTask)
    {
        // --- Parameters --- //
        
        PayExportArgs args = new PayExportArgs()
        {
            CreateAsProcessTask = createAsExportTask,
            ExportCode1 = Model.ExportPayCode1,
            ExportCode2 = Model.ExportPayCode2,
            FileName = Model.Filename,
            FromDate = Model.FromDate,
            IdCompany = AppCommons.AppContext.IdCompany,
            IdDomain = AppCommons.AppContext.IdDomain,
            IdCustomConfigurationPayFileExportFormat = Model.IdCustomPayFormat,
            IdPayExportConfiguration = Model.IdPayExportConfiguration,
            PayFileExportFormat = Model.PayFileFormatSelected,
            ToDate = Model.ToDate,
        };

        long[]? idGridSelectedEmployees;

        idGridSelectedEmployees = JsGrid?.GetSelectedIds();

        if (idGridSelectedEmployees != null && idGridSelectedEmployees.Any())
        {
            args.IdEmployees = idGridSelectedEmployees;
        }
        else
        {
            args.IdEmployees = DataItems.Select(o=>o.Id).ToArray();
        }

        // --- Esecuzione --- //

        PayExportResult? result = await PayFileExportRpc.CreatePayExportFileAsync(args);

        if (result != null)
        {
            await ProcessPayExportResultAsync(result, createAsExportTask);
        }

        // done,
    }

    /// <summary>
    /// With an export task, only an info dialog is shown, carrying any anomaly count, and nothing
    /// is downloaded. With a direct export, zero anomalies downloads at once; otherwise the model's
    /// DoNotPayExportWithAnomalies flag either stops with a warning or asks for confirmation before
    /// downloading.
    /// </summary>
    private async Task ProcessPayExportResultAsync(PayExportResult result, bool createdAsExportTask)
    {
        if (createdAsExportTask)
        {
            string info;

            if (result.ExportTaskCancelled)
            {
                info = "Operazione annullata.";
            }
            else
            {
                info = "Il processo di esportazione è stato creato.<br/>" +
                    "Aprire il cassetto elaborazioni per verificare " +
                    "lo stato di elaborazione e scaricare il file esportazione paghe.";
            }

            // An anomaly count of exactly 1 uses singular wording; any larger count is written out
            // with its number, as with 3.
            if (result.WorkingDaysAnomaliesFound > 0)
            {
                info += "<br/><br/>" +
                    "ATTENZIONE - Nel periodo e per i dipendenti selezionati, ";

                if (result.WorkingDaysAnomaliesFound == 1)
                {
                    info += "è stata rilevata una anomalia di giornata.";
                }
                else
                {
                    info += $"sono state rilevate {result.WorkingDaysAnomaliesFound} anomalie di giornata.";
                }
            }

            AppCommons.GlobalDialogsState.ShowInfo(info);

            return;
        }

        // --- Esportazione diretta --- //

        if (result.WorkingDaysAnomaliesFound == 0)
        {
            // Nessuna anomalia --> Download

            await DownloadPayFileAsync(result);

            return;
        }

        // ˇˇˇ --- Con anomalie --- ˇˇˇ //

        string text = "Nel periodo e per i dipendenti selezionati, ";

        if (result.WorkingDaysAnomaliesFound == 1)
        {
            text += "è stata rilevata una anomalia di giornata.";
        }
        else
        {
            text += $"sono state rilevate {result.WorkingDaysAnomaliesFound} anomalie di giornata.";
        }

        // When this flag is set, a direct export with anomalies never produces a file; the warning
        // ends the flow.
        if (Model.DoNotPayExportWithAnomalies)
        {
            text += "<br/><br/>Generazione file interrotta.";

            AppCommons.GlobalDialogsState.ShowWarn(text);

            return;
        }

        text += "<br/><br/>Si vuole proseguire nella generazione del file?";

        // The download runs only if the user confirms; the result is held by the closure until
        // then.
        AppCommons.GlobalDialogsState.ShowConfirm(
            text,
            async() =>
            {
                await DownloadPayFileAsync(result);
            }
        );
    }

    /// <summary>
    /// A filename without an extension gets ".txt"; a zip result then swaps whatever extension it
    /// has for ".zip". For example, "paghe" becomes "paghe.txt", or "paghe.zip" when zipped, and
    /// "export.csv" zipped becomes "export.zip".
    /// </summary>
    private async Task DownloadPayFileAsync(PayExportResult result)
    {
        string filename = Model.Filename;
        
        if (!Path.HasExtension(filename))
        {
            filename += ".txt";
        }

        if (result.IsZipFile)
        {
            filename = Path.ChangeExtension(filename, ".zip");
        }

        await CommonsJs.DownloadFileFromBinaryAsync(filename, result.FileContent.ToArray());
    }

    /// <summary>
    /// Selection and visible ids are read before the reload so the selection can be carried over.
    /// Rows still present that were selected stay selected, and rows that were not visible before
    /// are added as selected. With rows {1,2,3}, selection {2}, and new rows {2,3,4}, the result is
    /// {2,4}. On the first load nothing was visible, so every row gets selected.
    /// </summary>
    private async Task LoadEmployeesAsync()
    {
        // --- Preleva gli id precedenti --- //
        
        long[] idPreviousSelectedEmployees = JsGrid?.GetSelectedIds() ?? Array.Empty<long>();

        List<long> idPreviousVisibleEmployees = DataItems.Select(o=>o.Id).ToList();
        
        // --- Carica --- //

        IEnumerable<Employee2> entities = await EmployeesState.GetEntitiesAsync();

        // --- Nessun dipendente pagato --- //

        entities = entities.Where(o => !o.NoPayExport);

        // --- Limita a specifici dipendenti --- //

        if (IdIncludeOnlyEmployees.Any())
        {
            entities = entities.Where(o => IdIncludeOnlyEmployees.Contains(o.Id));
        }

        // --- Limita se l'utente ha solo alcune abilitazioni su categorie e/o singoli dipendenti --- //

        var userState = LoggedInUserState.State;

        // Category and employee restrictions each apply only when non-empty, and they stack: with
        // both set, an employee must be in an assigned category and also in the assigned list.
        if (userState.IdAssignedEmployeeCategories.Any())
        {
            entities = entities.Where(empl => userState.IdAssignedEmployeeCategories.Contains(empl.IdEmployeeCategory));
        }

        if (userState.IdAssignedEmployees.Any())
        {
            entities = entities.Where(empl => userState.IdAssignedEmployees.Contains(empl.Id));
        }

        // --- Order --- //

        entities = entities
            .OrderBy(empl=>empl.LastName)
            .ThenBy(empl=>empl.FirstName)
            .ThenBy(empl=>empl.Id);

        // --- Filtra solo sui dipendenti attivi il cui periodo di attività rientra nel periodo del payload --- //

        if (!Model.FromDate.IsZeroDate())
        {
            // Keeps employees whose employment overlaps the range. Those dismissed before FromDate
            // or hired after ToDate are dropped, a zero date on either side counts as unset, and a
            // zero range bound skips that filter.
            entities = entities.Where(empl => empl.DismissalDate.IsZeroDate() || empl.DismissalDate >= Model.FromDate);
        }

        if (!Model.ToDate.IsZeroDate())
        {
            entities = entities.Where(empl => empl.HiringDate.IsZeroDate() || empl.HiringDate <= Model.ToDate);
        }

        // --- Mapping --- //

        IEnumerable<PayExportDataView> dataItems = entities.Select(o => new PayExportDataView(o));

        // --- Riporta la costruzione della griglia --- //
        
        DataItems = new ObservableCollection<PayExportDataView>(dataItems);

        // --- Ripristina la selezione --- //

        List<PayExportDataView> idToSelect = DataItems.Where(o => idPreviousSelectedEmployees.Contains(o.Id)).ToList();

        foreach (var o in DataItems.Where(o => !idPreviousVisibleEmployees.Contains(o.Id)).ToArray())
        {
            if (!idToSelect.Contains(o))
            {
                idToSelect.Add(o);
            }
        }
        
        // If the grid is not captured yet, these calls are skipped and OnAfterRenderAsync pushes
        // DataItems once the grid is set up.
        if (JsGrid != null)
        {
            JsGrid.SetDataSource(DataItems.ToArray());
        }

        if (JsGrid != null)
        {
            JsGrid.SetSelectedIds(idToSelect.Select(o => o.Id).ToArray());
        }

        // --- StateHasChanged --- //

        StateHasChanged();
    }

    /// <summary>
    /// Only called from OnAfterRenderAsync after JsGrid was checked non-null; column layout comes
    /// from the catalogue descriptor for PayExportDataView plus the width callback.
    /// </summary>
    private async Task SetupGridAsync()
    {
        var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor<PayExportDataView>();
        
        await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    /// <summary>
    /// Runs from OnInitializedAsync. It resets the focus flag and the id provider before any ids
    /// are read, and builds the model before loading employees, because LoadEmployeesAsync reads
    /// the model's dates.
    /// </summary>
    private async Task InitAsync()
    {
        _defaultFocusSet = false;
        IdProvider.Reset();
        await SetupModelAsync();
        await LoadEmployeesAsync();
    }

  #endregion /// Private methods


  #region Public methods

    /// <summary>
    /// Public entry point for a parent. Returns false on failed validation or when the grid has no
    /// selection and there are no rows at all. Otherwise returns true only if the wrapped export
    /// raised no error, which includes cases where a confirmation is still pending or the RPC
    /// returned null.
    /// </summary>
    public async Task<bool> ExportPayFileAsync(bool createAsExportTask)
    {
        // --- Validazione --- //

        bool valid = await Validator.ValidateAsync();

        if (!valid)
        {
            return false;
        }

        // --- Errore se nessun dipendente --- //

        long[]? idGridSelectedEmployees;

        idGridSelectedEmployees = JsGrid?.GetSelectedIds();
        
        // Fails only when both sources are empty; rows with no selection pass, since
        // CreateExportFileAsync then sends every row.
        if ((idGridSelectedEmployees == null || !idGridSelectedEmployees.Any()) && !DataItems.Any())
        {
            AppCommons.ApplicationStateFacade.ShowToastInfo(AppStrings.Alert_Employees_SelectAtLeastOneEmployee);

            return false;
        }

        // --- Esecuzione --- //
        
        var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing,
            async () =>
            {
                await CreateExportFileAsync(createAsExportTask);
            }
        );

        // The wrapper hands back an error when the operation failed; null means the export ran
        // through.
        return error == null;
    }

  #endregion /// Public methods

}
