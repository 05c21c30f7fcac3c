/*
 * Shows a modal editor for the current company and its settings, loading data when Show is called
 * and saving it when the user confirms. Show runs SetupModelAsync under the application wait
 * indicator: it reads the company, its settings, the domain and the lookup lists from shared state
 * services and the company RPC, then builds the model that the tabs bind to. Nothing renders until
 * IsVisible is true. BuildRenderTree builds six tabs through helper methods that each open their
 * own render region. On OK the captured validator must pass, then SaveCompanyDataAsync sends the
 * company and settings together and resets the company caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.Data.Companies;
using Gallerio.Zenrinia.Dto.Company;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Companies.Company;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Companies.Employees.Control;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Companies.CompanySettings
{

/// <summary>
/// Builds its UI in C# through BuildRenderTree instead of Razor markup, so the sequence numbers
/// passed to the builder are kept by hand and must stay fixed for each call site.
/// </summary>
public class CompanySettingsEditDialog : ComponentBase
{

// ------------------------------------------------------------------------
//                                                             Dependencies

[Inject]
private IAppConfiguration AppConfiguration { get; set; } = null!;

[Inject]
private IAppCommonsService AppCommons { get; set; } = null!;

[Inject]
private IdProviderService IdProvider { get; set; } = null!;

[Inject]
private Services.ICommonsJsInterop CommonsJs { get; set; } = null!;

[Inject]
private ClockingTerminalsSharedStateService ClockingTerminalsState { get; set; } = null!;

[Inject]
private CompaniesSharedStateService CompaniesState { get; set; } = null!;

[Inject]
private CustomConfigurationsSharedStateService CustomConfigurationsState { get; set; } = null!;

[Inject]
private ClockingCustomFormatsSharedStateService ClockingCustomFormatState { get; set; } = null!;

[Inject]
private CompanySettingsSharedStateService CompanySettingsSharedState { get; set; } = null!;

[Inject]
private ICompanyRpc CompanyRpc { get; set; } = null!;

[Inject]
private BaseVoicesSharedStateService BaseVoicesState { get; set; } = null!;

[Inject]
private DomainSharedStateService DomainState { get; set; } = null!;

// ------------------------------------------------------------------------
//                                                                Component

private bool IsVisible { get; set; }

/// <summary>
/// Set once and never cleared, so the focus call in OnAfterRender runs on the first after-render of
/// this component instance only, not again after a Hide and a later Show.
/// </summary>
private bool _defaultFocusSet;

/// <summary>
/// Assigned by the reference capture in BuildRenderTree, so it is null until the dialog has
/// rendered visibly once; ConfirmDialog and CancelDialog run from buttons that exist only in that
/// render, so they see it set.
/// </summary>
private Bases.Validation.AsFluentValidator Validator { get; set; } = null!;

protected override void OnAfterRender(bool firstRender)
{
    // Render base class
    base.OnAfterRender(firstRender);

    // Operations

    if (!_defaultFocusSet)
    {
        // The flag is set before the JS call, so a failing focus call is not retried on later
        // renders.
        _defaultFocusSet = true;

        // Focus first input element
        CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("name")}", true);
    }
}

// ------------------------------------------------------------------------
//                                                                  Events

private void HandleCopyPortalUrlButtonClicked()
{
    // Get id of the html element holding the url
    const string inputId = "portal-url-input";
    // The same logical name is used for the readonly input in RenderEmployeesPortalTab, so both
    // resolve to the same element id and the copy reads the portal address the user sees.
    var idInput = IdProvider.GetId(inputId);

    // Copy to clipboard
    CommonsJs.CopyToClipboard(idInput);

    // Notify
    AppCommons.ApplicationStateFacade.ShowToastSuccess(AppStrings.Alert_TextCopied);
}

// ------------------------------------------------------------------------
//                                                                   UiCore

private async void ConfirmDialog()
{
    // Validate form
    if (!Validator.Context.Validate()) return;

    // Operations
    var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, SaveCompanyDataAsync);
    // RunWaitAndCatchAsync returns the failure instead of throwing it, so a failed save leaves the
    // dialog open with the user's edits, and Close is reached only when the save succeeded.
    if (exception != null) return;

    // Close
    Close(DialogClosedResult.Saved);
}

/// <summary>
/// If the validator reports no changes the dialog closes at once; otherwise the close is deferred
/// into the confirmation callback, so declining the prompt keeps the dialog and its edits as they
/// are.
/// </summary>
private void CancelDialog()
{
    // Ask for confirmation
    if (Validator.Context.IsModified())
    {
        // The lambda runs only if the user confirms, so the dialog stays visible while the prompt
        // is open.
        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(confirmed: () => { Close(DialogClosedResult.Cancel); });
    }
    else
    {
        Close(DialogClosedResult.Cancel);
    }
}

/// <summary>
/// Runs inside ConfirmDialog's RunWaitAndCatchAsync, so any exception here, including from the RPC,
/// is reported there and the cache resets below are skipped.
/// </summary>
private async Task SaveCompanyDataAsync()
{
    // Get values from the model
    var model = this.Model;
    // Model.Company is set by SetupModelAsync before the dialog becomes visible, so the
    // null-forgiving operator relies on Show having completed.
    var company = model.Company!;

    // Set Employee Requests Acceptance Times
    var employeeRequestsAcceptanceTimes = company!.GetEmployeeRequestsAcceptanceTimes();
    // Only the overtime entry is rewritten: its first value comes from the acceptance-interval
    // control on the requests tab and its second is written as TimeSpan.Zero; SetupModelAsync
    // reads back only the first value.
    employeeRequestsAcceptanceTimes.SetAcceptanceTimesByRequestType(EmployeeRequestType2.Overtime, model.OvertimeRequestAcceptanceTimeBackwardLimit, TimeSpan.Zero);
    // The acceptance times are read, changed and written back onto the company, so the change
    // reaches the company object before it goes to SaveCompanyDataAsync's RPC.
    company.SetEmployeeRequestsAcceptanceTimes(employeeRequestsAcceptanceTimes);

    // Update data
    await CompanyRpc.SaveCompanyWithSettingsAsync(company, model.CompanySettings);

    // Reset state (the company is read again from the companies cache on reopening)
    await CompanySettingsSharedState.ResetStateAsync();
    // Both caches are reset only after the save call returns, so the next SetupModelAsync reads
    // the company again instead of the pre-save cached entity.
    await CompaniesState.ResetStateAsync();
}

// ------------------------------------------------------------------------
//                                                                  Dialog

private void Close(DialogClosedResult result)
{
    // Hide
    Hide();
}

/// <summary>
/// Clears visibility and re-renders; BuildRenderTree then emits nothing, which removes the window
/// and its form from the render tree.
/// </summary>
private void Hide()
{
    IsVisible = false;
    // Needed because Hide runs from event and confirmation callbacks that do not re-render this
    // component themselves.
    StateHasChanged();
}

// ------------------------------------------------------------------------
//                                                         Resources / Data

private async Task SetupModelAsync()
{
    // Resources
    var currentCompanyId = AppCommons.AppContext.IdCompany;
    // Both ids come from the application context, so the dialog always edits the company and
    // domain the user is currently working in.
    var currentDomainId = AppCommons.AppContext.IdDomain;
    
    // The null-forgiving use on the next line assumes the cache returns an entity for the context
    // company; a missing entity throws, which Show's RunWaitAndCatchAsync catches, and the dialog
    // stays hidden.
    var company = await CompaniesState.GetEntityAsync(currentCompanyId);
    // The form binds to the instance returned by ShallowCopy rather than to the one held by the
    // companies cache, so a cancelled edit is dropped with the dialog's model.
    company = company!.ShallowCopy();

    // Settings come straight from the RPC each time the dialog opens, not from a shared state
    // cache.
    var companySettingsResult = await CompanyRpc.GetCompanySettingsAsync(currentCompanyId);
    // The model receives the ShallowCopy result, the same pattern used for the company above.
    companySettingsResult = companySettingsResult!.ShallowCopy();

    // forceReload is false, so an already cached domain is reused; only its Guid is passed on, to
    // the model constructor together with the portal URL.
    var domain = await DomainState.GetEntityAsync(currentDomainId, forceReload: false);

    // Setup model
    this.Model = new CompanySettingsEditDialogModel(
        AppConfiguration.PortalUrl,
        domain!.Guid,
        company,
        companySettingsResult
    );

    // ------------ Pay file format
    var customConfigurationResults = await CustomConfigurationsState.GetEntitiesAsync();
    // Keeps only pay-export configurations that belong to the current companies group; for example
    // a pay-export entry of another group is dropped and so does not appear in the custom pay file
    // dropdown.
    var customConfigurations = from o in customConfigurationResults!
                               where o.ConfigurationType == CustomConfigurationType.PayExportFormat
                               && o.IdCompaniesGroup == AppCommons.AppContext.IdCompaniesGroup
                               select o;
    // The filtered sequence is deferred LINQ, so the filter actually runs here when ToValueLabels
    // enumerates it.
    Model.CustomPayFileFormats = customConfigurations!.ToValueLabels()!;
    // ------------ Clockings format
    var clockingCustomFormatResults = await ClockingCustomFormatState.GetEntitiesAsync();
    // The same clocking custom format list feeds four dropdowns in the clockings tab: both custom
    // file formats and both canteen formats.
    Model.ClockingCustomFormats = clockingCustomFormatResults!.ToValueLabels()!;
    // ------------ Base voices
    var baseVoicesResults = await BaseVoicesState.GetEntitiesAsync();
    // The base voices are split by VoiceType into four lists; a voice whose type is none of
    // Presence, Absence, Overtime or Other ends up in none of them. The absence list is reused for
    // both the default absence and the default illness dropdowns.
    Model.PresenceVoices = (from o in baseVoicesResults!
                            where o.VoiceType == BaseVoiceType2.Presence
                            select o!).ToValueLabels(false);
    Model.AbsenceVoices = (from o in baseVoicesResults
                           where o.VoiceType == BaseVoiceType2.Absence
                           select o).ToValueLabels(false);
    Model.OvertimeVoices = (from o in baseVoicesResults
                            where o.VoiceType == BaseVoiceType2.Overtime
                            select o).ToValueLabels(false);
    Model.OtherVoices = (from o in baseVoicesResults
                         where o.VoiceType == BaseVoiceType2.Other
                         select o).ToValueLabels(false);
    // ------------  Terminal
    var clockingTerminalResults = await ClockingTerminalsState.GetEntitiesAsync();
    // One terminal list feeds both terminal dropdowns on the employees portal tab.
    Model.Terminals = clockingTerminalResults!.ToValueLabels()!;
    // ------------ Overtime request Backward Limit
    var (overtimeAcceptanceTimesBackwardLimit, _) = company!.GetEmployeeRequestsAcceptanceTimes()
                                                                .GetAcceptanceTimesByRequestType(EmployeeRequestType2.Overtime);
    // Reads the first value of the overtime acceptance pair and discards the second, matching
    // SaveCompanyDataAsync, which writes this value back and sets the second to TimeSpan.Zero.
    Model.OvertimeRequestAcceptanceTimeBackwardLimit = overtimeAcceptanceTimesBackwardLimit;
}

// ------------------------------------------------------------------------
//                                                                   Public

public async void Show()
{
    // Loading runs under the application's wait indicator and error handling rather than throwing
    // to the caller; a failed load leaves the dialog hidden.
    var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
    {
        // Setup model
        await SetupModelAsync();
    });

    // A failed load returns before IsVisible is set, so BuildRenderTree keeps rendering nothing
    // and the partially built Model is never shown.
    if (exception != null) return;

    // Visible
    IsVisible = true;
    // Show is called from outside the component's own event handling, so this explicit render
    // request is what makes the window appear.
    StateHasChanged();
}

// ------------------------------------------------------------------------
//                                                                     View

private CompanySettingsEditDialogModel Model { get; set; } = new();

private System.Collections.Generic.Dictionary<string, object> InputFileAttributes { get; set; } = new() { { "accept", "image/png, image/jpg, image/jpeg" } };

// ------------------------------------------------------------------------
//                                                                Rendering

private const string CssPrefix = "as-company-settings-edit-dialog__";

/// <summary>
/// The first class carries the same prefix that OpenDiv adds, so the fieldset of every tab shares
/// one form class plus the grid-form layout class.
/// </summary>
private const string FormCssClass = "as-company-settings-edit-dialog__form grid-form";

/// <summary>
/// Returns early while hidden, which also keeps Model.Company from being dereferenced before
/// SetupModelAsync has filled it.
/// </summary>
protected override void BuildRenderTree(RenderTreeBuilder builder)
{
    // Nothing to render while hidden
    if (!IsVisible) return;

    // Sequence numbers run 0 to 36 across the nested lambdas and tab helpers; each RenderTab call
    // takes three numbers, hence the steps of three from 16 to 31, so the buttons start at 34.
    builder.OpenComponent<AsWindowBase>(0);
    builder.AddAttribute(1, "Width", "825px");
    builder.AddAttribute(2, "IsModal", true);
    builder.AddAttribute(3, "CssClass", "as-company-settings-edit-dialog");
    builder.AddAttribute(4, "IsVisible", IsVisible);
    builder.AddAttribute(5, "Title", (RenderFragment)(titleBuilder =>
    {
        // The title is built from four parts; for a company with Id 42 they are the localized
        // title, " - [ID ", "42" and "]", joined by HtmlHelper.ToHtml.
        titleBuilder.AddContent(6, HtmlHelper.ToHtml(new[] { AppStrings.CompanySettingsEditDialog_Title, " - [ID ", Model.Company!.Id.ToString(), "]" }));
    }));
    // The form and the OK/Cancel buttons share this fragment, so the buttons sit outside the edit
    // form but inside the window content.
    builder.AddAttribute(7, "Content", (RenderFragment)(contentBuilder =>
    {
        // The whole model is the form model, so the validator context below covers fields of both
        // Company and CompanySettings.
        contentBuilder.OpenComponent<AsEditForm>(8);
        contentBuilder.AddAttribute(9, "Model", Model);
        contentBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(formBuilder =>
        {
            // Validator
            formBuilder.OpenComponent<AsFluentValidator>(11);
            // Captures the validator instance on each render; ConfirmDialog calls Validate and
            // CancelDialog calls IsModified through this reference.
            formBuilder.AddComponentReferenceCapture(12, value => Validator = (AsFluentValidator)value);
            formBuilder.CloseComponent();

            // Tabs
            formBuilder.OpenComponent<Telerik.Blazor.Components.TelerikTabStrip>(13);
            formBuilder.AddAttribute(14, "Class", "as-tab-strip");
            // Tab order here is the order of the tabs on screen; each tab's content is a method
            // group converted to a RenderFragment, so it is rebuilt on every render from the
            // current model.
            formBuilder.AddAttribute(15, "ChildContent", (RenderFragment)(tabsBuilder =>
            {
                // The fields of each tab start their sequence numbers at 0 again because every
                // helper wraps its output in its own region.
                RenderTab(tabsBuilder, 16, DataStrings.Company, RenderCompanyTab);
                RenderTab(tabsBuilder, 19, AppStrings.Commons_OtherSettings, RenderOtherSettingsTab);
                RenderTab(tabsBuilder, 22, DataStrings.Clockings, RenderClockingsTab);
                RenderTab(tabsBuilder, 25, AppStrings.Commons_Attendances, RenderAttendancesTab);
                RenderTab(tabsBuilder, 28, AppStrings.Commons_EmployeesPortal, RenderEmployeesPortalTab);
                RenderTab(tabsBuilder, 31, AppStrings.Commons_EmployeesRequests, RenderEmployeesRequestsTab);
            }));
            formBuilder.CloseComponent();
        }));
        contentBuilder.CloseComponent();

        // Buttons
        contentBuilder.OpenComponent<DefaultWindowButtons>(34);
        // EventCallback.Factory.Create with this as receiver makes Blazor re-render this component
        // after the handler runs.
        contentBuilder.AddAttribute(35, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        contentBuilder.AddAttribute(36, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        contentBuilder.CloseComponent();
    }));
    builder.CloseComponent();
}

/// <summary>
/// Every field binds straight to properties of the company object held by the model, so typing
/// changes that object and nothing else needs to copy values back before saving.
/// </summary>
private void RenderCompanyTab(RenderTreeBuilder builder)
{
    var company = Model.Company!;

    builder.OpenElement(0, "fieldset");
    builder.AddAttribute(1, "class", FormCssClass);

    // The id built from "name" is the one OnAfterRender focuses, so renaming this id name breaks
    // the initial focus.
    RenderTextField<AsTextBox>(builder, 2, "name", "name", DataStrings.Company_Name, () => company.Name, company.Name, value => company.Name = value);
    RenderTextField<AsTextBox>(builder, 3, "vat-number", "vat-number", DataStrings.Company_VatNumber, () => company.VatNumber, company.VatNumber, value => company.VatNumber = value);
    // The css name and id name differ here, pay-code for layout and code for the element id; the
    // other text fields use the same string for both.
    RenderTextField<AsTextBox>(builder, 4, "pay-code", "code", DataStrings.Company_PayCode, () => company.PayCode, company.PayCode, value => company.PayCode = value);
    RenderTextField<AsTextBox>(builder, 5, "address", "address", DataStrings.Company_Address, () => company.Address, company.Address, value => company.Address = value);
    RenderTextField<AsTextBox>(builder, 6, "postal-code", "postal-code", DataStrings.Company_PostalCode, () => company.PostalCode, company.PostalCode, value => company.PostalCode = value);
    RenderTextField<AsTextBox>(builder, 7, "city", "city", DataStrings.Company_City, () => company.City, company.City, value => company.City = value);

    OpenDiv(builder, 8, "pay-file-format");
    // The pay file format is held on the model rather than on the company, so it binds to
    // Model.PayFileFormatSelected for value, change and validation.
    RenderDropDownList<TypedValueLabelItem<PayFileFormat>, PayFileFormat>(builder, 10, "pay-file-format", Model.PayFileFormats, AppStrings.Commons_PayFileFormat,
        Model.PayFileFormatSelected, value => Model.PayFileFormatSelected = value, () => Model.PayFileFormatSelected);
    builder.CloseElement();

    OpenDiv(builder, 11, "custom-pay-file-format");
    // Enabled only when the model says custom formats apply; the options are the group-filtered
    // pay-export configurations built in SetupModelAsync.
    RenderDropDownList<LongValueLabel, long?>(builder, 13, "custom-pay-file-format", Model.CustomPayFileFormats, DataStrings.Company_IdCustomConfigurationPayFileFormat,
        company.IdCustomConfigurationPayFileFormat, value => company.IdCustomConfigurationPayFileFormat = value, () => company.IdCustomConfigurationPayFileFormat,
        isEnabled: Model.CustomPayFileFormatEnabled);
    builder.CloseElement();

    RenderTextField<AsTextArea>(builder, 14, "notes", "notes", DataStrings.Company_Notes, () => company.Notes, company.Notes, value => company.Notes = value);

    builder.CloseElement();
}

/// <summary>
/// Holds only bank text fields; each is a plain two-way binding to the company with a validation
/// expression on the same property.
/// </summary>
private void RenderOtherSettingsTab(RenderTreeBuilder builder)
{
    var company = Model.Company!;

    builder.OpenElement(0, "fieldset");
    builder.AddAttribute(1, "class", FormCssClass);

    RenderTextField<AsTextBox>(builder, 2, "bank-name", "bank-name", DataStrings.Company_BankName, () => company.BankName, company.BankName, value => company.BankName = value);
    RenderTextField<AsTextBox>(builder, 3, "bank-iban", "bank-iban", DataStrings.Company_BankIban, () => company.BankIban, company.BankIban, value => company.BankIban = value);
    RenderTextField<AsTextBox>(builder, 4, "bank-sia", "bank-sia", DataStrings.Company_BankSia, () => company.BankSia, company.BankSia, value => company.BankSia = value);
    RenderTextField<AsTextBox>(builder, 5, "bank-cuc", "bank-cuc", DataStrings.Company_BankCuc, () => company.BankCuc, company.BankCuc, value => company.BankCuc = value);
    RenderTextField<AsTextBox>(builder, 6, "bank-bic", "bank-bic", DataStrings.Company_BankBic, () => company.BankBic, company.BankBic, value => company.BankBic = value);

    builder.CloseElement();
}

/// <summary>
/// Two parallel sections for a first and a second clocking file, then access clockings, the import
/// blocking range and the details option; sequence numbers skip where OpenDiv uses two numbers
/// before its content.
/// </summary>
private void RenderClockingsTab(RenderTreeBuilder builder)
{
    var company = Model.Company!;

    builder.OpenElement(0, "fieldset");
    builder.AddAttribute(1, "class", FormCssClass);

    // ------------ First clockings file
    RenderTitle(builder, 2, "clockings-files-1-title", AppStrings.CompanySettingsEditDialog_TitleClockingFormat1.ToUpper());
    RenderTextField<AsTextBox>(builder, 3, "clockings-files-prefix", "clockings-files-prefix", AppStrings.Commons_FileNamePrefix,
        () => company.ClockingsFilesPrefix, company.ClockingsFilesPrefix, value => company.ClockingsFilesPrefix = value);
    RenderTextField<AsTextBox>(builder, 4, "clockings-files-suffix", "clockings-files-suffix", AppStrings.Commons_FileExtension,
        () => company.ClockingsFilesSuffix, company.ClockingsFilesSuffix, value => company.ClockingsFilesSuffix = value);

    OpenDiv(builder, 5, "clockings-file-format");
    // The value binds to Model.ClockingsFileFormat1 while the validation expression points at
    // company.ClockingsFileFormat.
    RenderDropDownList<TypedValueLabelItem<ClockingsFileFormat2>, ClockingsFileFormat2>(builder, 7, "clockings-file-format", Model.ClockingsFileFormats, AppStrings.Commons_Format,
        Model.ClockingsFileFormat1, value => Model.ClockingsFileFormat1 = value, () => company.ClockingsFileFormat);
    builder.CloseElement();

    OpenDiv(builder, 8, "clockings-file-format");
    // allowNull lets the custom format be cleared; the dropdown is enabled only when the model's
    // flag for the first file says a custom format applies.
    RenderDropDownList<LongValueLabel, long?>(builder, 10, "clockings-custom-file-format", Model.ClockingCustomFormats, AppStrings.Commons_CustomFormat,
        Model.IdClockingCustomFormat1, value => Model.IdClockingCustomFormat1 = value, () => Model.IdClockingCustomFormat1,
        isEnabled: Model.ClockingsCustomFileFormat1Enabled, allowNull: true);
    builder.CloseElement();

    OpenDiv(builder, 11, "canteen-clocking-format");
    // The value type is long rather than long?, so this dropdown works with a non-nullable id and
    // no allowNull option is passed.
    RenderDropDownList<LongValueLabel, long>(builder, 13, "canteen-clocking-format", Model.ClockingCustomFormats, MainStrings.CompanySettingsEditDialog_CanteenFormat,
        Model.IdSelectedCanteenClockingFormat, value => Model.IdSelectedCanteenClockingFormat = value, () => Model.IdSelectedCanteenClockingFormat);
    builder.CloseElement();

    // ------------ Second clockings file
    RenderTitle(builder, 14, "clockings-files-2-title", AppStrings.CompanySettingsEditDialog_TitleClockingFormat2.ToUpper());
    RenderTextField<AsTextBox>(builder, 15, "clockings-files-prefix-2", "clockings-files-prefix-2", AppStrings.Commons_FileNamePrefix,
        () => company.ClockingsFilesPrefix2, company.ClockingsFilesPrefix2, value => company.ClockingsFilesPrefix2 = value);
    RenderTextField<AsTextBox>(builder, 16, "clockings-files-suffix-2", "clockings-files-suffix-2", AppStrings.Commons_FileExtension,
        () => company.ClockingsFilesSuffix2, company.ClockingsFilesSuffix2, value => company.ClockingsFilesSuffix2 = value);

    OpenDiv(builder, 17, "clockings-file-format-2");
    RenderDropDownList<TypedValueLabelItem<ClockingsFileFormat2>, ClockingsFileFormat2>(builder, 19, "clockings-file-format-2", Model.ClockingsFileFormats, AppStrings.Commons_Format,
        Model.ClockingsFileFormat2, value => Model.ClockingsFileFormat2 = value, () => company.ClockingsFileFormat2);
    builder.CloseElement();

    OpenDiv(builder, 20, "clockings-file-format-2");
    RenderDropDownList<LongValueLabel, long?>(builder, 22, "clockings-custom-file-format-2", Model.ClockingCustomFormats, AppStrings.Commons_CustomFormat,
        Model.IdClockingCustomFormat2, value => Model.IdClockingCustomFormat2 = value, () => Model.IdClockingCustomFormat2,
        isEnabled: Model.ClockingsCustomFileFormat2Enabled, allowNull: true);
    builder.CloseElement();

    OpenDiv(builder, 23, "canteen-clocking-format-2");
    RenderDropDownList<LongValueLabel, long>(builder, 25, "canteen-clocking-format-2", Model.ClockingCustomFormats, MainStrings.CompanySettingsEditDialog_CanteenFormat,
        Model.IdSelectedCanteenClockingFormat2, value => Model.IdSelectedCanteenClockingFormat2 = value, () => Model.IdSelectedCanteenClockingFormat2);
    builder.CloseElement();

    // ------------ Access clockings
    RenderTitle(builder, 26, "access-clockings-title", AppStrings.Commons_AccessClockings.ToUpper());
    RenderCheckBoxField(builder, 27, "import-access-clockings", "import-access-clockings", DataStrings.Company_ImportAccessClockings,
        () => company.ImportAccessClockings, company.ImportAccessClockings, value => company.ImportAccessClockings = value);

    // ------------ Import blocking
    RenderTitle(builder, 28, "clockings-import-blocking-title", MainStrings.CompanySettingsEditDialog_ClockingsImportBlocking.ToUpper());
    // Each blocking bound is a separate date and time pair on the model; the part argument keeps
    // their css classes and ids apart, for example from and until.
    RenderImportBlocking(builder, 29, "from", "Inizio blocco importazione",
        () => Model.LockClockingsImportFromDate, Model.LockClockingsImportFromDate, value => Model.LockClockingsImportFromDate = value,
        () => Model.LockClockingsImportFromTime, Model.LockClockingsImportFromTime, value => Model.LockClockingsImportFromTime = value);
    RenderImportBlocking(builder, 30, "until", "Fine blocco importazione",
        () => Model.LockClockingsImportUntilDate, Model.LockClockingsImportUntilDate, value => Model.LockClockingsImportUntilDate = value,
        () => Model.LockClockingsImportUntilTime, Model.LockClockingsImportUntilTime, value => Model.LockClockingsImportUntilTime = value);

    RenderCheckBoxField(builder, 31, "store-clockings-details", null, DataStrings.Commons_StoreClockingsDetails,
        () => company.StoreClockingsDetails, company.StoreClockingsDetails, value => company.StoreClockingsDetails = value);

    builder.CloseElement();
}

/// <summary>
/// Mixes fields from the company and from CompanySettings on one tab; both objects are sent
/// together by SaveCompanyDataAsync.
/// </summary>
private void RenderAttendancesTab(RenderTreeBuilder builder)
{
    var company = Model.Company!;
    // CompanySettings is set together with Company in SetupModelAsync, so it is non-null whenever
    // this tab renders.
    var settings = Model.CompanySettings!;

    builder.OpenElement(0, "fieldset");
    builder.AddAttribute(1, "class", FormCssClass);

    // ------------ Processing
    RenderTitle(builder, 2, "processing-settings-title", AppStrings.Commons_Processing);

    OpenDiv(builder, 3, "attendance-options");
    // The four processing checkboxes share one wrapper div; the sequence jumps from 3 to 5 because
    // OpenDiv takes two numbers.
    RenderCheckBoxField(builder, 5, "absence-proof-zero-on-no-due-attendance", "absence-proof-zero-on-no-due-attendance", DataStrings.Company_AbsenceProofZeroOnNoDueAttendance,
        () => company.AbsenceProofZeroOnNoDueAttendance, company.AbsenceProofZeroOnNoDueAttendance, value => company.AbsenceProofZeroOnNoDueAttendance = value);
    RenderCheckBoxField(builder, 6, "generate-overtime-request-on-full-justification", "generate-overtime-request-on-full-justification", AppStrings.CompanySettings_GenerateOvertimeRequestOnFullJustification,
        () => settings.GenerateOvertimeRequestOnFullJustification, settings.GenerateOvertimeRequestOnFullJustification, value => settings.GenerateOvertimeRequestOnFullJustification = value);
    RenderCheckBoxField(builder, 7, "automatic-recalculations-execution", "automatic-recalculations-execution", DataStrings.Company_AutomaticRecalculationsExecution,
        () => company.AutomaticRecalculationsExecution, company.AutomaticRecalculationsExecution, value => company.AutomaticRecalculationsExecution = value);
    RenderCheckBoxField(builder, 8, "link-planning-and-attendances", "link-planning-and-attendances", DataStrings.Company_LinkPlanningAndAttendances,
        () => company.LinkPlanningAndAttendances, company.LinkPlanningAndAttendances, value => company.LinkPlanningAndAttendances = value);
    builder.CloseElement();

    OpenDiv(builder, 9, "overtime-exceeding-approval-mode");
    // The value, change handler and validation all target company.OvertimeExceedingApprovalMode,
    // with options taken from the model.
    RenderDropDownList<TypedValueLabelItem<OvertimeExceedingApprovalMode>, OvertimeExceedingApprovalMode>(builder, 11, "overtime-exceeding-approval-mode", Model.OvertimeExceedingApprovalModes,
        DataStrings.Company_OvertimeExceedingApprovalMode, company.OvertimeExceedingApprovalMode, value => company.OvertimeExceedingApprovalMode = value, () => company.OvertimeExceedingApprovalMode);
    builder.CloseElement();

    // ------------ Default base voices
    RenderTitle(builder, 12, "default-causals-section-title", MainStrings.CompanySettingsEditDialog_DefaultBaseVoicesSectionTitle);

    OpenDiv(builder, 13, "default-presence-voice");
    RenderDropDownList<LongValueLabel, long?>(builder, 15, "default-presence-voice", Model.PresenceVoices, DataStrings.Company_IdDefaultPresenceVoice,
        company.IdDefaultPresenceVoice, value => company.IdDefaultPresenceVoice = value, () => company.IdDefaultPresenceVoice, allowNull: true);
    builder.CloseElement();

    OpenDiv(builder, 16, "default-absence-voice");
    RenderDropDownList<LongValueLabel, long?>(builder, 18, "default-absence-voice", Model.AbsenceVoices, DataStrings.Company_IdDefaultAbsenceVoice,
        company.IdDefaultAbsenceVoice, value => company.IdDefaultAbsenceVoice = value, () => company.IdDefaultAbsenceVoice, allowNull: true);
    builder.CloseElement();

    OpenDiv(builder, 19, "default-overtime-voice");
    RenderDropDownList<LongValueLabel, long?>(builder, 21, "default-overtime-voice", Model.OvertimeVoices, DataStrings.Company_IdDefaultOvertimeVoice,
        company.IdDefaultOvertimeVoice, value => company.IdDefaultOvertimeVoice = value, () => company.IdDefaultOvertimeVoice, allowNull: true);
    builder.CloseElement();

    OpenDiv(builder, 22, "default-availability-voice");
    RenderDropDownList<LongValueLabel, long?>(builder, 24, "default-availability-voice", Model.OtherVoices, DataStrings.Company_IdDefaultAvailabilityVoice,
        company.IdDefaultAvailabilityVoice, value => company.IdDefaultAvailabilityVoice = value, () => company.IdDefaultAvailabilityVoice, allowNull: true);
    builder.CloseElement();

    OpenDiv(builder, 25, "default-illness-voice");
    // Reuses the absence voice list, so the default illness voice is chosen from the same
    // Absence-type voices as the default absence voice.
    RenderDropDownList<LongValueLabel, long?>(builder, 27, "default-illness-voice", Model.AbsenceVoices, DataStrings.Company_IdDefaultIllnessVoice,
        company.IdDefaultIllnessVoice, value => company.IdDefaultIllnessVoice = value, () => company.IdDefaultIllnessVoice, allowNull: true);
    builder.CloseElement();

    RenderTextField<AsTextArea>(builder, 28, "configuration-notes", "configuration-notes", DataStrings.Company_ConfigurationNotes,
        () => company.ConfigurationNotes, company.ConfigurationNotes, value => company.ConfigurationNotes = value);

    builder.CloseElement();
}

/// <summary>
/// The portal address input and copy button are disabled whenever the company-level portal checkbox
/// is off; the checkbox callback re-renders this component, so they follow it immediately.
/// </summary>
private void RenderEmployeesPortalTab(RenderTreeBuilder builder)
{
    var company = Model.Company!;
    var settings = Model.CompanySettings!;

    builder.OpenElement(0, "fieldset");
    builder.AddAttribute(1, "class", FormCssClass);

    OpenDiv(builder, 2, "portal-auth-mode");
    // No id name is passed, so the dropdown gets no Id attribute; allowNull false keeps the auth
    // mode from being cleared.
    RenderDropDownList<TypedValueLabelItem<PortalAuthMode>, PortalAuthMode>(builder, 4, null, Model.PortalAuthModes, DataStrings.Companies_PortalAuthMode,
        company.PortalAuthMode, value => company.PortalAuthMode = value, () => company.PortalAuthMode, allowNull: false);
    builder.CloseElement();

    RenderCheckBoxField(builder, 5, "enable-company-level-portal", "enable-company-level-portal", DataStrings.Company_EnableCompanyLevelPortal,
        () => company.EnableCompanyLevelPortal, company.EnableCompanyLevelPortal, value => company.EnableCompanyLevelPortal = value);

    // ------------ Company portal address
    OpenDiv(builder, 6, "company-portal-address");
    RenderLabel(builder, 8, MainStrings.CompanySettingsEditDialog_CompanyPortalAddress);
    OpenDiv(builder, 10, "company-portal-address-edit");
    // Written as raw span and input elements with the text box CSS classes rather than through a
    // text box component.
    builder.OpenElement(12, "span");
    builder.AddAttribute(13, "class", "k-textbox k-input telerik-blazor k-input-solid k-rounded-md k-input-md");
    builder.OpenElement(14, "input");
    builder.AddAttribute(15, "id", IdProvider.GetId("portal-url-input"));
    builder.AddAttribute(16, "type", "text");
    builder.AddAttribute(17, "class", "k-input-inner");
    // The input takes both disabled, tied to the portal checkbox, and readonly, so its value comes
    // only from Model.CompanyPortalAddress.
    builder.AddAttribute(18, "disabled", !company.EnableCompanyLevelPortal);
    builder.AddAttribute(19, "readonly", "readonly");
    builder.AddAttribute(20, "value", Model.CompanyPortalAddress);
    builder.CloseElement();
    builder.CloseElement();
    builder.OpenComponent<AsButton>(21);
    builder.AddAttribute(22, "IconClass", CssClasses.Info(new[] { "fas fa-copy" }));
    builder.AddAttribute(23, "IsEnabled", company.EnableCompanyLevelPortal);
    builder.AddAttribute(24, "Title", AppStrings.Commons_Copy);
    // The handler copies from the input whose id is built from the same logical name as above,
    // then shows a success toast.
    builder.AddAttribute(25, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleCopyPortalUrlButtonClicked));
    builder.CloseComponent();
    builder.CloseElement();
    builder.CloseElement();

    // ------------ Terminals
    OpenDiv(builder, 26, "show-address-for-terminal");
    RenderLabel(builder, 28, MainStrings.CompanySettingsEditDialog_ShowPortalAddressForTerminal);
    // Binds to a model field with allowNull, so no terminal can be chosen; no validation
    // expression is passed here.
    RenderDropDownList<LongValueLabel, long?>(builder, 30, null, Model.Terminals, null,
        Model.ShowAddressForIdTerminal, value => Model.ShowAddressForIdTerminal = value, allowNull: true);
    builder.CloseElement();

    OpenDiv(builder, 31, "default-clocking-as-from-terminal");
    RenderLabel(builder, 33, "Timbratura predefinita come da terminale");
    // Uses the same terminal list as the dropdown above, but binds to the company and validates
    // against company.PortalActAsIdTerminal.
    RenderDropDownList<LongValueLabel, long?>(builder, 35, null, Model.Terminals, null,
        company.PortalActAsIdTerminal, value => company.PortalActAsIdTerminal = value, () => company.PortalActAsIdTerminal, allowNull: true);
    builder.CloseElement();

    RenderTextField<AsTextArea>(builder, 36, "ip-addresses-whitelist", "ip-addresses-whitelist", MainStrings.CompanySettingsEditDialog_CompanyPortalIpAddressesWhitelist,
        () => company.CompanyPortalIPAddressesWhiteList, company.CompanyPortalIPAddressesWhiteList, value => company.CompanyPortalIPAddressesWhiteList = value);

    // ------------ Portal
    RenderTitle(builder, 37, "portal-title", AppStrings.Commons_Portal);
    RenderCheckBoxField(builder, 38, "enable-portal-dashboard", null, MainStrings.CompanySettingsEditDialog_EnablePortalDashboard,
        () => settings.EnablePortalDashboard, settings.EnablePortalDashboard, value => settings.EnablePortalDashboard = value);
    RenderCheckBoxField(builder, 39, "hide-totalizers-expected-value", null, MainStrings.CompanySettingsEditDialog_HideTimesheetTotalizersExpectedValue,
        null, settings.HideTimesheetTotalizersExpectedValue, value => settings.HideTimesheetTotalizersExpectedValue = value);

    // ------------ Mobile portal
    RenderTitle(builder, 40, "mobile-portal-title", AppStrings.Commons_MobilePortal);
    RenderCheckBoxField(builder, 41, "mobile-automatic-geolocation", "mobile-automatic-geolocation", MainStrings.CompanySettingsEditDialog_MobileAutomaticGeolocation,
        () => company.MobilePortalAutomaticGeolocation, company.MobilePortalAutomaticGeolocation, value => company.MobilePortalAutomaticGeolocation = value);
    RenderCheckBoxField(builder, 42, "mobile-auto-logout-after-clocking", "mobile-auto-logout-after-clocking", MainStrings.CompanySettingsEditDialog_MobileAutoLogoutAfterClocking,
        () => company.MobilePortalLogoutAfterClocking, company.MobilePortalLogoutAfterClocking, value => company.MobilePortalLogoutAfterClocking = value);

    // ------------ Responsible
    RenderTitle(builder, 43, "responsible-options-title", AppStrings.Commons_Responsible);
    RenderCheckBoxField(builder, 44, "responsible-plan-timetables", "responsible-plan-timetables", MainStrings.CompanySettingsEditDialog_ResponsiblePlanTimetables,
        () => company.ResponsiblesCanPlanTimetables, company.ResponsiblesCanPlanTimetables, value => company.ResponsiblesCanPlanTimetables = value);
    RenderCheckBoxField(builder, 45, "responsible-approve-expenses", "responsible-approve-expenses", MainStrings.CompanySettingsEditDialog_ResponsibleApproveExpenses,
        () => company.ResponsiblesCanApproveExpenses, company.ResponsiblesCanApproveExpenses, value => company.ResponsiblesCanApproveExpenses = value);
    RenderCheckBoxField(builder, 46, "responsible-approve-jobs", "responsible-approve-jobs", MainStrings.CompanySettingsEditDialog_ResponsibleApproveJobs,
        () => company.ResponsiblesCanApproveJobs, company.ResponsiblesCanApproveJobs, value => company.ResponsiblesCanApproveJobs = value);

    // ------------ Restricted access
    OpenDiv(builder, 47, "portal-settings");
    RenderCheckBoxField(builder, 49, "restricted-access-for-not-whitelisted-ip-addresses", "restricted-access-for-not-whitelisted-ip-addresses", MainStrings.CompanySettingsEditDialog_RestrictedAccessForUnauthorizedIpEnabled,
        () => company.RestrictedAccessForUnauthorizedIpEnabled, company.RestrictedAccessForUnauthorizedIpEnabled, value => company.RestrictedAccessForUnauthorizedIpEnabled = value);
    // The portal settings control is enabled by the restricted-access checkbox above it and writes
    // its value straight back to company.UnauthorizedIpPortalSettings.
    builder.OpenComponent<EmployeePortalSettingsEditControl>(50);
    builder.AddAttribute(51, "IsEnabled", company.RestrictedAccessForUnauthorizedIpEnabled);
    builder.AddAttribute(52, "Value", company.UnauthorizedIpPortalSettings);
    // The typed callback receives the control's EmployeePortalSetting2 value and replaces the
    // company's setting with it.
    builder.AddAttribute(53, "ValueChanged", EventCallback.Factory.Create<EmployeePortalSetting2>(this, settingsValue => company.UnauthorizedIpPortalSettings = settingsValue));
    builder.CloseComponent();
    builder.CloseElement();

    builder.CloseElement();
}

/// <summary>
/// Each request type gets a div with an approval mode dropdown and its option checkboxes; these
/// checkboxes are rendered without a wrapper div and without ids or validation.
/// </summary>
private void RenderEmployeesRequestsTab(RenderTreeBuilder builder)
{
    var company = Model.Company!;

    builder.OpenElement(0, "fieldset");
    builder.AddAttribute(1, "class", FormCssClass);

    // ------------ Clocking request
    OpenDiv(builder, 2, "clocking-request-approval-mode");
    // All approval mode dropdowns share Model.EmployeeRequestsApprovalModes as their options.
    RenderApprovalModeDropDownList(builder, 4, "clocking-request-approval-mode", AppStrings.Commons_ClockingRequest,
        company.ClockingRequestApprovalMode, value => company.ClockingRequestApprovalMode = value);
    RenderCheckBox(builder, 5, null, AppStrings.Commons_NotesInputMandatory, null,
        company.ClockingRequestNotesRequired, value => company.ClockingRequestNotesRequired = value);
    builder.CloseElement();

    // ------------ Overtime request
    OpenDiv(builder, 6, "overtime-request-approval-mode");
    RenderApprovalModeDropDownList(builder, 8, "overtime-request-approval-mode", AppStrings.Commons_OvertimeRequest,
        company.OvertimeRequestApprovalMode, value => company.OvertimeRequestApprovalMode = value);
    RenderCheckBox(builder, 9, null, AppStrings.Commons_NotesInputMandatory, null,
        company.OvertimeRequestNotesRequired, value => company.OvertimeRequestNotesRequired = value);
    RenderCheckBox(builder, 10, null, AppStrings.Commons_TimeIntervalInputMandatory, null,
        company.OvertimeRequestTimeRequired, value => company.OvertimeRequestTimeRequired = value);
    RenderCheckBox(builder, 11, null, AppStrings.Commons_OvertimeRequestComputationIgnoreTimes, null,
        company.OvertimeRequestComputationIgnoreTimes, value => company.OvertimeRequestComputationIgnoreTimes = value);
    // The interval control binds to the model, not the company; SaveCompanyDataAsync folds this
    // value into the company's acceptance times before saving.
    builder.OpenComponent<EmployeeRequestAcceptanceIntervalComponent>(12);
    builder.AddAttribute(13, "BackwardLimit", Model.OvertimeRequestAcceptanceTimeBackwardLimit);
    // The typed callback stores the new backward limit and re-renders this component.
    builder.AddAttribute(14, "BackwardLimitChanged", EventCallback.Factory.Create<TimeSpan>(this, value => Model.OvertimeRequestAcceptanceTimeBackwardLimit = value));
    builder.CloseComponent();
    builder.CloseElement();

    // ------------ Absence request
    OpenDiv(builder, 15, "absence-request-approval-mode");
    RenderApprovalModeDropDownList(builder, 17, "absence-request-approval-mode", AppStrings.Commons_AbsenceRequest,
        company.AbsenceProofRequestApprovalMode, value => company.AbsenceProofRequestApprovalMode = value);
    RenderCheckBox(builder, 18, null, AppStrings.Commons_NotesInputMandatory, null,
        company.AbsenceProofRequestNotesRequired, value => company.AbsenceProofRequestNotesRequired = value);
    RenderCheckBox(builder, 19, null, AppStrings.Commons_TimeIntervalInputMandatory, null,
        company.AbsenceProofRequestTimeRequired, value => company.AbsenceProofRequestTimeRequired = value);
    RenderCheckBox(builder, 20, null, AppStrings.Commons_AbsenceProofRequestComputationIgnoreTimes, null,
        company.AbsenceProofRequestComputationIgnoreTimes, value => company.AbsenceProofRequestComputationIgnoreTimes = value);
    builder.CloseElement();

    // ------------ Free request
    OpenDiv(builder, 21, "free-request-approval-mode");
    RenderApprovalModeDropDownList(builder, 23, "free-request-approval-mode", AppStrings.Commons_FreeRequest,
        company.FreeRequestApprovalMode, value => company.FreeRequestApprovalMode = value);
    builder.CloseElement();

    // ------------ Cancellation request
    OpenDiv(builder, 24, "cancellation-request-approval-mode");
    RenderApprovalModeDropDownList(builder, 26, "cancellation-request-approval-mode", AppStrings.Commons_CancellationRequest,
        company.CancellationRequestApprovalMode, value => company.CancellationRequestApprovalMode = value);
    RenderCheckBox(builder, 27, null, AppStrings.Commons_NotesInputMandatory, null,
        company.CancellationRequestNotesRequired, value => company.CancellationRequestNotesRequired = value);
    builder.CloseElement();

    // ------------ Availability request
    OpenDiv(builder, 28, "availability-request-approval-mode");
    RenderApprovalModeDropDownList(builder, 30, "availability-request-approval-mode", AppStrings.Commons_AvailabilityRequest,
        company.AvailabilityRequestApprovalMode, value => company.AvailabilityRequestApprovalMode = value);
    RenderCheckBox(builder, 31, null, AppStrings.Commons_NotesInputMandatory, null,
        company.AvailabilityRequestNotesRequired, value => company.AvailabilityRequestNotesRequired = value);
    builder.CloseElement();

    // ------------ Other options
    RenderTitle(builder, 32, "responsible-requests-options-title", AppStrings.Commons_OtherOptions);

    OpenDiv(builder, 33, "responsible-requests-options");
    RenderCheckBox(builder, 35, null, MainStrings.CompanySettingsEditDialog_EmployeeCanDeleteApprovedRequest, null,
        company.EmployeeCanDeleteApprovedRequest, value => company.EmployeeCanDeleteApprovedRequest = value);
    RenderCheckBox(builder, 36, null, MainStrings.CompanySettingsEditDialog_ResponsibleInsertRequests, null,
        company.ResponsiblesCanEnterRequests, value => company.ResponsiblesCanEnterRequests = value);
    RenderCheckBox(builder, 37, null, MainStrings.CompanySettingsEditDialog_SupervisorApproveForResponsibles, null,
        company.SupervisorApproveForResponsibles, value => company.SupervisorApproveForResponsibles = value);
    builder.CloseElement();

    builder.CloseElement();
}

// ------------------------------------------------------------------------
//                                                        Rendering helpers

private static void RenderTab(RenderTreeBuilder builder, int sequence, string title, RenderFragment content)
{
    // Uses sequence, sequence + 1 and sequence + 2 directly, without a region, so callers must
    // space consecutive tabs three numbers apart, as BuildRenderTree does from 16 to 31.
    builder.OpenComponent<Telerik.Blazor.Components.TabStripTab>(sequence);
    builder.AddAttribute(sequence + 1, "Title", title);
    builder.AddAttribute(sequence + 2, "ChildContent", content);
    builder.CloseComponent();
}

/// <summary>
/// Opens a div but leaves it open; the caller must close it with CloseElement. It uses two sequence
/// numbers, so the next frame in the same region starts at sequence + 2.
/// </summary>
private static void OpenDiv(RenderTreeBuilder builder, int sequence, string cssName)
{
    // The class is CssPrefix plus the given name; for example "city" becomes
    // "as-company-settings-edit-dialog__city".
    builder.OpenElement(sequence, "div");
    builder.AddAttribute(sequence + 1, "class", CssPrefix + cssName);
}

/// <summary>
/// Uses two sequence numbers with no region, so callers reserve sequence and sequence + 1.
/// </summary>
private static void RenderLabel(RenderTreeBuilder builder, int sequence, string label)
{
    builder.OpenComponent<AsLabel>(sequence);
    builder.AddAttribute(sequence + 1, "Label", label);
    builder.CloseComponent();
}

/// <summary>
/// The region isolates the inner numbering, so the div and label can use 0 and 2 no matter which
/// sequence the caller passes.
/// </summary>
private static void RenderTitle(RenderTreeBuilder builder, int sequence, string cssName, string label)
{
    // Inside a region the numbers restart, which lets every helper call site in a tab take a
    // single outer sequence number.
    builder.OpenRegion(sequence);
    OpenDiv(builder, 0, cssName);
    RenderLabel(builder, 2, label);
    builder.CloseElement();
    builder.CloseRegion();
}

/// <summary>
/// Shared by text boxes and text areas through the TInput type; the validation expression, current
/// value and setter are passed separately and must all target the same property for validation and
/// binding to agree.
/// </summary>
private void RenderTextField<TInput>(RenderTreeBuilder builder, int sequence, string cssName, string idName, string label,
    Expression<Func<string?>> validate, string? value, Action<string?> valueChanged) where TInput : IComponent
{
    // One outer sequence number covers the whole field because the wrapper div and the input are
    // numbered inside this region.
    builder.OpenRegion(sequence);
    OpenDiv(builder, 0, cssName);
    builder.OpenComponent<TInput>(2);
    builder.AddAttribute(3, "Id", IdProvider.GetId(idName));
    builder.AddAttribute(4, "Label", label);
    builder.AddAttribute(5, "Validate", validate);
    builder.AddAttribute(6, "Value", value);
    builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create(this, valueChanged));
    builder.CloseComponent();
    builder.CloseElement();
    builder.CloseRegion();
}

/// <summary>
/// The id and validation attributes are added only when given, so callers such as the requests tab
/// can omit both; their sequence numbers stay fixed either way, so the diff still matches frames.
/// </summary>
private void RenderCheckBox(RenderTreeBuilder builder, int sequence, string? idName, string label,
    Expression<Func<bool>>? validate, bool value, Action<bool> valueChanged)
{
    builder.OpenRegion(sequence);
    builder.OpenComponent<AsCheckBox>(0);
    // With a null id name no Id attribute is emitted and the component falls back to its own
    // default.
    if (idName != null)
    {
        builder.AddAttribute(1, "Id", IdProvider.GetId(idName));
    }
    builder.AddAttribute(2, "Label", label);
    if (validate != null)
    {
        builder.AddAttribute(3, "Validate", validate);
    }
    builder.AddAttribute(4, "Value", value);
    builder.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create(this, valueChanged));
    builder.CloseComponent();
    builder.CloseRegion();
}

/// <summary>
/// Wraps RenderCheckBox in a css div inside its own region; the inner call starts at 2 because
/// OpenDiv uses 0 and 1.
/// </summary>
private void RenderCheckBoxField(RenderTreeBuilder builder, int sequence, string cssName, string? idName, string label,
    Expression<Func<bool>>? validate, bool value, Action<bool> valueChanged)
{
    builder.OpenRegion(sequence);
    OpenDiv(builder, 0, cssName);
    RenderCheckBox(builder, 2, idName, label, validate, value, valueChanged);
    builder.CloseElement();
    builder.CloseRegion();
}

/// <summary>
/// Optional parameters left null produce no attribute, so the dropdown's own defaults apply for id,
/// enabled state, label, nulls and validation; each attribute keeps a fixed sequence number so
/// skipped ones do not shift the others.
/// </summary>
private void RenderDropDownList<TItem, TValue>(RenderTreeBuilder builder, int sequence, string? idName, IEnumerable<TItem> data, string? label,
    TValue value, Action<TValue> valueChanged, Expression<Func<TValue>>? validate = null, bool? isEnabled = null, bool? allowNull = null)
{
    builder.OpenRegion(sequence);
    builder.OpenComponent<AsDropDownList<TItem, TValue>>(0);
    // Dropdowns on the portal tab pass a null id name and rely on a separate label component
    // instead of the Label attribute.
    if (idName != null)
    {
        builder.AddAttribute(1, "Id", IdProvider.GetId(idName));
    }
    if (isEnabled.HasValue)
    {
        builder.AddAttribute(2, "IsEnabled", isEnabled.Value);
    }
    builder.AddAttribute(3, "Data", data);
    if (label != null)
    {
        builder.AddAttribute(4, "Label", label);
    }
    if (allowNull.HasValue)
    {
        builder.AddAttribute(5, "AllowNull", allowNull.Value);
    }
    if (validate != null)
    {
        builder.AddAttribute(6, "Validate", validate);
    }
    builder.AddAttribute(7, "Value", value);
    builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create(this, valueChanged));
    builder.CloseComponent();
    builder.CloseRegion();
}

private void RenderApprovalModeDropDownList(RenderTreeBuilder builder, int sequence, string idName, string label,
    EmployeeRequestApprovalMode2 value, Action<EmployeeRequestApprovalMode2> valueChanged)
{
    // Passes no validation, enabled or null options, so approval mode dropdowns use the component
    // defaults for those.
    RenderDropDownList<TypedValueLabelItem<EmployeeRequestApprovalMode2>, EmployeeRequestApprovalMode2>(builder, sequence, idName,
        Model.EmployeeRequestsApprovalModes, label, value, valueChanged);
}

/// <summary>
/// Renders one labelled date and time pair; the part text becomes part of the css classes and ids,
/// so "from" gives ids built from "import-blocking-from-date" and "import-blocking-from-time".
/// </summary>
private void RenderImportBlocking(RenderTreeBuilder builder, int sequence, string part, string label,
    Expression<Func<DateTime?>> dateValidate, DateTime? date, Action<DateTime?> dateChanged,
    Expression<Func<DateTime?>> timeValidate, DateTime? time, Action<DateTime?> timeChanged)
{
    builder.OpenRegion(sequence);
    // Three divs are nested here, the outer one, the date-time wrapper and later a div per picker,
    // and all are closed before the region ends.
    OpenDiv(builder, 0, $"clockings-import-blocking-{part}");
    RenderLabel(builder, 2, label);
    OpenDiv(builder, 4, $"clockings-import-blocking-{part}-date-time");

    // Date
    OpenDiv(builder, 6, $"clockings-import-blocking-{part}-date");
    builder.OpenComponent<AsDatePicker<DateTime?>>(8);
    builder.AddAttribute(9, "Id", IdProvider.GetId($"import-blocking-{part}-date"));
    builder.AddAttribute(10, "Validate", dateValidate);
    builder.AddAttribute(11, "Value", date);
    builder.AddAttribute(12, "ValueChanged", EventCallback.Factory.Create(this, dateChanged));
    builder.CloseComponent();
    builder.CloseElement();

    // Time
    OpenDiv(builder, 13, $"clockings-import-blocking-{part}-time");
    builder.OpenComponent<AsTimePicker<DateTime?>>(15);
    builder.AddAttribute(16, "Id", IdProvider.GetId($"import-blocking-{part}-time"));
    // The time picker is enabled only while a date is set, so clearing the date disables it on the
    // next render.
    builder.AddAttribute(17, "IsEnabled", date.HasValue);
    builder.AddAttribute(18, "Validate", timeValidate);
    builder.AddAttribute(19, "Value", time);
    builder.AddAttribute(20, "ValueChanged", EventCallback.Factory.Create(this, timeChanged));
    builder.CloseComponent();
    builder.CloseElement();

    builder.CloseElement();
    builder.CloseElement();
    builder.CloseRegion();
}


}
}
