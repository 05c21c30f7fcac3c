/*
 * Shows a modal dialog that collects an optional delivery date range for a set of employees. On
 * confirmation it requests the protection devices delivery report and opens it in a report window.
 * A caller opens it through Show, passing the employee ids and an optional close callback, and
 * Show replaces the model before rendering. The form's validator reference is captured only while
 * the window is rendered, and ConfirmDialog relies on it. OK and Cancel both go through
 * CloseAndNotifyAsync, which hides the window and then awaits the stored callback with the result.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Model.HR.Dialogs;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Reporting.HRReport;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeRisksAndDevices.DevicesDeliveryReport;

public class DevicesDeliveryReportDialog : ComponentBase
{
    /// <summary>
    /// Set on each Show and awaited when the dialog closes; it may be null, and then closing only
    /// hides the window.
    /// </summary>
    private Func<DialogResult, Task> _closedCallback;

    [Inject]
    private IAppCommonsService Commons { get; set; }

    [Inject]
    private IdProviderService IdProvider { get; set; }

    [Inject]
    private IHRReportRpc HRReportRpc { get; set; }

    [Inject]
    private IUrlService UrlService { get; set; }

    private DevicesDeliveryReportDialogModel Model { get; set; } = new();

    private bool IsVisible { get; set; }

    private AsFluentValidator Validator { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // While hidden, the validator and buttons are not rendered, so ConfirmDialog can only run
        // after the form has rendered and set Validator.
        if (!IsVisible) return;

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "devices-delivery-report-dialog");
        builder.AddAttribute(3, "IsVisible", IsVisible);
        builder.AddAttribute(4, "Title", (RenderFragment)(title => title.AddContent(5, MainStrings.DevicesDeliveryReportDialog_Title)));
        builder.AddAttribute(6, "Content", (RenderFragment)(content =>
        {
            content.OpenComponent<AsEditForm>(7);
            content.AddAttribute(8, "Model", Model);
            // BuildForm uses sequence numbers 10 to 35 inside its own fragment, and each call site
            // keeps a fixed number so renders diff consistently.
            content.AddAttribute(9, "ChildContent", (RenderFragment)BuildForm);
            content.CloseComponent();

            content.OpenComponent<DefaultWindowButtons>(37);
            content.AddAttribute(38, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            content.AddAttribute(39, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void BuildForm(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsFluentValidator>(10);
        builder.AddComponentReferenceCapture(11, validator => Validator = (AsFluentValidator)validator);
        builder.CloseComponent();

        builder.OpenElement(13, "fieldset");
        builder.AddAttribute(14, "class", "devices-delivery-report-dialog__form grid-form");

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "devices-delivery-report-dialog__delivery-date-filter-header");
        builder.AddContent(17, MainStrings.DevicesDeliveryReportDialog_DeliveryDateFilterHeader);
        builder.CloseElement();

        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "devices-delivery-report-dialog__from-delivery-date");
        builder.OpenComponent<AsDatePicker<DateTime?>>(21);
        builder.AddAttribute(22, "Id", IdProvider.GetId("from-delivery-date"));
        builder.AddAttribute(23, "Label", AppStrings.Commons_FromDate);
        builder.AddAttribute(24, "Validate", (Expression<Func<DateTime?>>)(() => Model.FromDeliveryDate));
        builder.AddAttribute(25, "Value", Model.FromDeliveryDate);
        builder.AddAttribute(26, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.FromDeliveryDate = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(28, "div");
        builder.AddAttribute(29, "class", "devices-delivery-report-dialog__to-delivery-date");
        builder.OpenComponent<AsDatePicker<DateTime?>>(30);
        builder.AddAttribute(31, "Id", IdProvider.GetId("to-delivery-date"));
        builder.AddAttribute(32, "Label", AppStrings.Commons_ToDate);
        builder.AddAttribute(33, "Validate", (Expression<Func<DateTime?>>)(() => Model.ToDeliveryDate));
        builder.AddAttribute(34, "Value", Model.ToDeliveryDate);
        builder.AddAttribute(35, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.ToDeliveryDate = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    private async void ConfirmDialog()
    {
        // If validation fails, the dialog stays open and no report is requested.
        if (!Validator.Context.Validate()) return;

        await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            // The company comes from the application context, and either date may be passed as
            // null.
            var result = await HRReportRpc.PrintProtectionDevicesDeliveryReportAsync(Commons.AppContext.IdCompany, Model.IdEmployees, Model.FromDeliveryDate, Model.ToDeliveryDate);
            UrlService.OpenReportWindow(result.ReportId);
        });

        // Reached once the wrapped operation has finished, so the dialog closes with Ok after the
        // report window has been requested.
        CloseAndNotifyAsync(DialogResult.Ok);
    }

    private void CancelDialog()
    {
        CloseAndNotifyAsync(DialogResult.Cancel);
    }

    private async Task CloseAndNotifyAsync(DialogResult result)
    {
        // Hiding first means the callback runs with this dialog already closed.
        Hide();

        if (_closedCallback is not null)
        {
            await _closedCallback(result);
        }

        // Renders again after the callback so any state it changed on this component appears.
        StateHasChanged();
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    public void Show(IEnumerable<long> idEmployees, Func<DialogResult, Task> closedCallback = null)
    {
        // The id provider is reset before the new model renders, so the date pickers get their ids
        // afresh for this opening.
        IdProvider.Reset();

        // A new model clears any dates left from an earlier opening; only the employee ids come
        // from the caller.
        Model = new DevicesDeliveryReportDialogModel
        {
            IdEmployees = idEmployees
        };

        _closedCallback = closedCallback;

        IsVisible = true;
        StateHasChanged();
    }
}

public class DevicesDeliveryReportDialogModel
{
    public DateTime? FromDeliveryDate { get; set; }
    public DateTime? ToDeliveryDate { get; set; }

    /// <summary>
    /// Defaults to an empty sequence, so a model built without ids still gives the report call a
    /// sequence.
    /// </summary>
    public IEnumerable<long> IdEmployees { get; set; } = Enumerable.Empty<long>();
}
