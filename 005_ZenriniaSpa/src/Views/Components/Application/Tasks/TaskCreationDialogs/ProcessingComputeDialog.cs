/*
 * Shows a modal window with from and to date pickers and, on OK, asks the task RPC service to
 * create a compute-days task for the employees passed to Show. A parent calls Show, which resets
 * the id provider, fills the model with a default date range and makes the window visible; nothing
 * is rendered while IsVisible is false. OK validates the form through the captured fluent
 * validator and runs the RPC inside the facade's wait-and-catch wrapper. On success it hides the
 * window and passes Saved to the optional closed callback; Cancel hides it and passes Cancel.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Rpc.Application.Tasks;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Model.Application.TaskCreationgDialogs;
using Zenrinia.Spa.State;
using Microsoft.JSInterop;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.Application.Tasks.TaskCreationDialogs;

public class ProcessingComputeDialog : ComponentBase {
  #region Properties

  [Inject]
  private ICommonsJsInterop CommonsJs { get; set; }

  [Inject]
  private IdProviderService IdProvider { get; set; }

  [Inject]
  private ITaskRpc TaskRpc { get; set; }

  [Inject]
  private IAppCommonsService Commons { get; set; }

  /// <summary>
  /// Gates the whole render tree, and is also passed to the window so that it shows.
  /// </summary>
  private bool IsVisible { get; set; } = false;
  private ProcessingComputeDialogModel Model { get; set; } = new ProcessingComputeDialogModel();

  // The validator component.
  private AsFluentValidator Validator { get; set; }

  #endregion

  #region Fields

  /// <summary>
  /// Set by Show and read only by the OK handler when the task is created.
  /// </summary>
  private IEnumerable<long> _idEmployees = Enumerable.Empty<long>();

  /// <summary>
  /// Optional; null means no parent is notified when the dialog closes.
  /// </summary>
  private Func<DialogClosedResult, Task> _closedCallback = null;

  /// <summary>
  /// Once true it is never cleared, even by Show, so the from-date field is focused automatically
  /// at most once per instance.
  /// </summary>
  private bool _defaultFocusSet = false;

  #endregion

  #region Lifecycle

  protected override void OnAfterRender(bool firstRender) {
    base.OnAfterRender(firstRender);

    // The first render happens while the dialog is still hidden, so focus waits for a later
    // render, normally the one caused by Show.
    if (!firstRender) {
      if (!_defaultFocusSet) {
        _defaultFocusSet = true;
        CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("from-date"), true);
      }
    }
  }
  #endregion

  #region Rendering

  protected override void BuildRenderTree(RenderTreeBuilder builder) {
    if (IsVisible) {
      builder.OpenComponent<AsWindowBase>(0);
      builder.AddAttribute(1, "Width", "350px");
      builder.AddAttribute(2, "IsModal", true);
      builder.AddAttribute(3, "CssClass", "as-task-creation-dialog");
      builder.AddAttribute(4, "IsVisible", IsVisible);
      builder.AddAttribute(5, "Title", (RenderFragment)(title => title.AddContent(6, MainStrings.ProcessingComputeDialog_Title)));
      builder.AddAttribute(7, "Content", (RenderFragment)(content => {
        content.OpenComponent<AsEditForm>(8);
        content.AddAttribute(9, "Model", Model);
        content.AddAttribute(10, "ChildContent", (RenderFragment)(form => {
          form.OpenComponent<AsFluentValidator>(11);
          // The OK handler validates through this reference, so it must be captured before OK can
          // be clicked.
          form.AddComponentReferenceCapture(12, value => Validator = (AsFluentValidator)value);
          form.CloseComponent();

          form.OpenElement(14, "fieldset");
          form.AddAttribute(15, "class", "as-task-creation-dialog__form grid-form");

          form.OpenElement(16, "div");
          form.AddAttribute(17, "class", "as-task-creation-dialog__from-date");
          form.OpenComponent<AsDatePicker<DateTime?>>(18);
          form.AddAttribute(19, "Id", IdProvider.GetId("from-date"));
          form.AddAttribute(20, "Label", AppStrings.Commons_FromDate);
          form.AddAttribute(21, "Validate", (Expression<Func<DateTime?>>)(() => Model.FromDate));
          // Value and ValueChanged together give two-way binding, writing each picked date
          // straight into Model.
          form.AddAttribute(22, "Value", Model.FromDate);
          form.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.FromDate = value));
          form.CloseComponent();
          form.CloseElement();

          form.OpenElement(25, "div");
          form.AddAttribute(26, "class", "as-task-creation-dialog__to-date");
          form.OpenComponent<AsDatePicker<DateTime?>>(27);
          form.AddAttribute(28, "Id", IdProvider.GetId("to-date"));
          form.AddAttribute(29, "Label", AppStrings.Commons_ToDate);
          form.AddAttribute(30, "Validate", (Expression<Func<DateTime?>>)(() => Model.ToDate));
          form.AddAttribute(31, "Value", Model.ToDate);
          form.AddAttribute(32, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.ToDate = value));
          form.CloseComponent();
          form.CloseElement();

          form.CloseElement();
        }));
        content.CloseComponent();

        content.OpenComponent<DefaultWindowButtons>(34);
        // Both handlers are wrapped with this component as receiver, so Blazor re-renders this
        // component after each click.
        content.AddAttribute(35, "OnClickOk", EventCallback.Factory.Create(this, HandleOkButtonClicked));
        content.AddAttribute(36, "OnClickCancel", EventCallback.Factory.Create(this, HandleCancelButtonClicked));
        content.CloseComponent();
      }));
      builder.CloseComponent();
    }
  }

  #endregion

  #region Event handling

  /// <summary>
  /// On a failed validation, or when the wrapper returns an error, the handler returns without
  /// closing, so the window stays open with the entered dates.
  /// </summary>
  private async void HandleOkButtonClicked() {
    // Do validation
    if (!Validator.Context.Validate()) {
      return;
    }

    var err = await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () => {
      // The .Value reads assume that both dates are set once Validate has returned true.
      await TaskRpc.CreateTaskComputeDaysAsync(Commons.AppContext.IdCompany, _idEmployees, Model.FromDate.Value, Model.ToDate.Value, true);
    });

    // A non-null result is the error caught by the wrapper; the dialog stays open.
    if (err is not null) {
      return;
    }

    await CloseAndNotifyAsync(DialogClosedResult.Saved);
  }

  private void HandleCancelButtonClicked() {
    // The returned task is discarded, but Hide runs synchronously before the first await inside
    // CloseAndNotifyAsync, so the window closes immediately.
    _ = CloseAndNotifyAsync(DialogClosedResult.Cancel);
  }

  #endregion

  #region Other methods

  /// <summary>
  /// Hides before awaiting the callback, so the parent is notified only after the dialog is already
  /// hidden.
  /// </summary>
  private async Task CloseAndNotifyAsync(DialogClosedResult result) {
    Hide();

    // Call the callback, just in case the parent component wants to know.
    if (_closedCallback is not null) {
      await _closedCallback(result);
    }
  }
  private void Hide() {
    IsVisible = false;
    StateHasChanged();
  }

  public void Show(IEnumerable<long> idEmployees, Func<DialogClosedResult, Task> closedCallback = null) {
    // An empty sequence throws before any state changes, so the dialog stays hidden and keeps its
    // previous data.
    if (!idEmployees.Any()) {
      throw new Exception("No employees selected for the compute operation.");
    }

    _idEmployees = idEmployees;

    // Called before the window becomes visible, so the ids used in BuildRenderTree and for the
    // focus call are read after the reset.
    IdProvider.Reset();

    // default Dates

    var today = UtilDateTime.Today.AddMonths(-1);

    // A new model replaces the old one, so dates from an earlier showing are discarded. The
    // start-of-month and end-of-month helpers are applied to the date one month before today.
    Model = new ProcessingComputeDialogModel {
      FromDate = UtilDateTime.GetStartOfMonth(today),
      ToDate = UtilDateTime.GetEndOfMonth(today),
    };

    // The callback is replaced on each Show, so only the latest caller is notified.
    _closedCallback = closedCallback;
    IsVisible = true;

    StateHasChanged();
  }

  #endregion
}
