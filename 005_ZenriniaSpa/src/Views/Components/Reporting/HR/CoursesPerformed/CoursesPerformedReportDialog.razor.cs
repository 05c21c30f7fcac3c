/*
 * Shows a modal dialog that asks for a from/to date range and requests the courses-performed
 * report for the current company. A caller opens it with Show, which resets the form model and
 * stores an optional callback, and BuildRenderTree draws the window only while IsVisible is true.
 * Confirming validates the form, runs the RPC inside the application-state wrapper, and then
 * either shows a queued-printing toast or opens the report window. Confirm and cancel both end in
 * CloseAndNotifyAsync, which hides the dialog before passing the close result to the stored
 * callback.
 */
using System.Linq.Expressions;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using Zenrinia.Commons.Util;
using Zenrinia.Spa.Model.Reporting.CoursesPerformed;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Reporting.HRReport;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.Reporting.HR.CoursesPerformed;

public class CoursesPerformedReportDialog : ComponentBase
{
    #region Injections ...................................................................................................

    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
    [Inject] private IdProviderService IdProvider { get; set; } = null!;
    [Inject] private IHRReportRpc HRReportRpc { get; set; } = null!;
    [Inject] private IUrlService UrlService { get; set; } = null!;

    #endregion Injections

    /// <summary>
    /// Callback supplied to Show and replaced on each Show call; it may be null, and then closing
    /// only hides the dialog.
    /// </summary>
    private Func<DialogClosedResult, Task>? _closedCallback;

    /// <summary>
    /// Holds the FromDate and ToDate bound to the two date pickers; Show swaps in a new instance,
    /// so each opening starts from the model's defaults rather than the dates entered last time.
    /// </summary>
    private CoursesPerformedReportDialogModel Model { get; set; } = new();

    /// <summary>
    /// Decides whether BuildRenderTree emits the window at all; when false nothing is rendered, so
    /// the form and its validator leave the tree.
    /// </summary>
    private bool IsVisible { get; set; }

    /// <summary>
    /// Set by the reference capture on the AsFluentValidator inside the form, so it only has a
    /// value once the dialog has been rendered visible, which is also the only time its OK button
    /// exists.
    /// </summary>
    private AsFluentValidator? Validator { get; set; }

    /// <summary>
    /// Handler for the OK button. Validation runs first, so an invalid date range never reaches the
    /// RPC and the dialog stays open with its validation state shown.
    /// </summary>
    private async void ConfirmDialog()
    {
        if (!Validator!.Context.Validate())
        {
            return;
        }

        // The RPC and its follow-up run inside RunWaitAndCatchAsync with the Processing operation
        // type; the value it returns decides below whether the dialog closes.
        var result = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing,
            async () =>
            {
                var response = await HRReportRpc.PrintCoursesPerformedReportAsync(
                    AppCommons.AppContext.IdCompany,
                    Model.FromDate,
                    Model.ToDate);

                // The response picks the delivery: when the server has queued the report as a
                // printing task the user only gets a toast, otherwise the report identified by
                // response.ReportId is opened in a window at once.
                if (response.CreateAsPrintingTask)
                {
                    AppCommons.ApplicationStateFacade.ShowToastPrintingSentToQueue();
                }
                else
                {
                    UrlService.OpenReportWindow(response.ReportId);
                }
            },
            null);

        // A non-null result from the wrapper leaves the dialog open and skips the callback; only a
        // null result goes on to close with Saved.
        if (result is not null)
        {
            return;
        }

        await CloseAndNotifyAsync(DialogClosedResult.Saved);
    }

    /// <summary>
    /// Cancel closes the same way as a successful confirm, but reports DialogClosedResult.Cancel to
    /// the callback.
    /// </summary>
    private void CancelDialog() => CloseAndNotifyAsync(DialogClosedResult.Cancel);

    /// <summary>
    /// Hides first and then awaits the callback, so by the time the caller sees the result the
    /// dialog has already asked to re-render as invisible.
    /// </summary>
    private async Task CloseAndNotifyAsync(DialogClosedResult result)
    {
        Hide();

        if (_closedCallback is not null)
        {
            await _closedCallback(result);
        }
    }

    private void Hide()
    {
        IsVisible = false;

        StateHasChanged();
    }

    /// <summary>
    /// Entry point for callers. Ids and model are reset before IsVisible is set and a render is
    /// requested, so the render started here uses the fresh model and the ids requested after the
    /// reset.
    /// </summary>
    public void Show(Func<DialogClosedResult, Task>? closedCallback = null)
    {
        IdProvider.Reset();
        Model = new CoursesPerformedReportDialogModel();
        _closedCallback = closedCallback;
        IsVisible = true;

        StateHasChanged();
    }

    #region Generated component code .....................................................................................

    /// <summary>
    /// Draws a modal 400px window with a title, an edit form bound to Model, and OK/Cancel buttons;
    /// the integer arguments are Blazor sequence numbers that let the renderer match elements
    /// between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        if (IsVisible)
        {
            __builder.OpenComponent<AsWindowBase>(0);
            __builder.AddAttribute(1, "Width", "400px");
            __builder.AddAttribute(2, "IsModal", true);
            __builder.AddAttribute(3, "CssClass", "as-courses-peformed-report-dialog");
            __builder.AddAttribute(4, "IsVisible", IsVisible);
            __builder.AddAttribute(
                5,
                "Title",
                (RenderFragment)(__builder2 => { __builder2.AddContent(6, MainStrings.CoursesFunctionsMenuItemType_PrintPerformedCourses); }));
            __builder.AddAttribute(
                7,
                "Content",
                (RenderFragment)(__builder2 =>
                                     {
                                         __builder2.OpenComponent<AsEditForm>(8);
                                         __builder2.AddAttribute(9, "Model", Model);
                                         __builder2.AddAttribute(
                                             10,
                                             "ChildContent",
                                             (RenderFragment)(__builder3 =>
                                                                  {
                                                                      __builder3.OpenComponent<AsFluentValidator>(11);
                                                                      // Stores the validator instance in Validator
                                                                      // whenever it is created, which is how ConfirmDialog
                                                                      // reaches Validate.
                                                                      __builder3.AddComponentReferenceCapture(12, __value => Validator = (AsFluentValidator)__value);
                                                                      __builder3.CloseComponent();
                                                                      __builder3.AddMarkupContent(13, "\r\n\r\n                ");
                                                                      __builder3.OpenElement(14, "fieldset");
                                                                      __builder3.AddAttribute(15, "class", "as-courses-peformed-report-dialog__form grid-form");
                                                                      __builder3.OpenElement(16, "div");
                                                                      __builder3.AddAttribute(17, "class", "as-courses-peformed-report-dialog__from-date");
                                                                      __builder3.OpenComponent<AsDatePicker<DateTime>>(18);
                                                                      __builder3.AddAttribute(19, "Id", IdProvider.GetId("from-date"));
                                                                      __builder3.AddAttribute(20, "Label", AppStrings.Commons_FromDate);
                                                                      // Each date picker gets a ValueExpression naming the
                                                                      // model property, the current value, and a
                                                                      // ValueChanged callback that writes back into Model,
                                                                      // giving two-way binding that the form's validation
                                                                      // can tie to the right field.
                                                                      __builder3.AddAttribute(21, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.FromDate));
                                                                      __builder3.AddAttribute(22, "Value", Model.FromDate);
                                                                      __builder3.AddAttribute(
                                                                          23,
                                                                          "ValueChanged",
                                                                          EventCallback.Factory.Create<DateTime>(this, __value => Model.FromDate = __value));
                                                                      __builder3.CloseComponent();
                                                                      __builder3.CloseElement();
                                                                      __builder3.AddMarkupContent(24, "\r\n\r\n                    ");
                                                                      __builder3.OpenElement(25, "div");
                                                                      __builder3.AddAttribute(26, "class", "as-courses-peformed-report-dialog__to-date");
                                                                      __builder3.OpenComponent<AsDatePicker<DateTime>>(27);
                                                                      __builder3.AddAttribute(28, "Id", IdProvider.GetId("to-date"));
                                                                      __builder3.AddAttribute(29, "Label", AppStrings.Commons_ToDate);
                                                                      __builder3.AddAttribute(30, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.ToDate));
                                                                      __builder3.AddAttribute(31, "Value", Model.ToDate);
                                                                      __builder3.AddAttribute(
                                                                          32,
                                                                          "ValueChanged",
                                                                          EventCallback.Factory.Create<DateTime>(this, __value => Model.ToDate = __value));
                                                                      __builder3.CloseComponent();
                                                                      __builder3.CloseElement();
                                                                      __builder3.CloseElement();
                                                                  }));
                                         __builder2.CloseComponent();
                                         __builder2.AddMarkupContent(33, "\r\n\r\n            ");
                                         __builder2.OpenComponent<DefaultWindowButtons>(34);
                                         // OK and Cancel are wired to ConfirmDialog and
                                         // CancelDialog; both end in CloseAndNotifyAsync unless
                                         // validation fails or the wrapper returns a non-null
                                         // result.
                                         __builder2.AddAttribute(35, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
                                         __builder2.AddAttribute(36, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
                                         __builder2.CloseComponent();
                                     }));
            __builder.CloseComponent();
        }
    }

    #endregion Generated component code
}
