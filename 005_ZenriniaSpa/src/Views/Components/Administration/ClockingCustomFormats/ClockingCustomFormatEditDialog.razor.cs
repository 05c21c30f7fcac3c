/*
 * Backs a Blazor dialog for editing a clocking custom format and trying it on a sample clocking.
 * Show builds a fresh model, stores the closing callback and resets the focus flag, so the next
 * render focuses the description input once. The test button sends the current format and sample
 * text to the RPC service and turns the parsed result into an info dialog. Confirm validates,
 * saves through the shared state service, and only then hides the dialog and calls the callback;
 * Cancel hides and calls it directly.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.Model;
using Gallerio.Zenrinia.DomainModel.Attendance;
using System;
using System.Linq;
using System.Text;
using Zenrinia.Grpc.Model.Attendance;
using Zenrinia.Grpc.Services.Attendance.ClockingCustomFormat;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.ClockingCustomFormat;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Grpc.Shared.Extensions;

namespace Zenrinia.Spa.Views.Components.Administration.ClockingCustomFormats {
  public partial class ClockingCustomFormatEditDialog : ComponentBase {

    #region Private properties

    /// <summary>
    /// Set on each Show and called once per close with the result and the model's format. It may be
    /// null, in which case closing only hides the dialog.
    /// </summary>
    private Action<DialogClosedResult, ClockingCustomFormat2> _closedCallback;
    private bool _defaultFocusSet;

    #endregion

    #region Injects

    [Inject] IAppCommonsService AppCommons { get; set; }
    [Inject] IdProviderService IdProvider { get; set; }
    [Inject] ICommonsJsInterop CommonsJs { get; set; }

    [Inject] ClockingCustomFormatsSharedStateService ClockingCustomFormatsState { get; set; }
    [Inject] IClockingCustomFormatRpc ClockingCustomFormatRpc { get; set; }

    #endregion

    #region Private fields

    private bool IsVisible { get; set; }

    private ClockingCustomFormatEditDialogModel Model { get; set; } = new ClockingCustomFormatEditDialogModel();

    #endregion

    #region Navigation/validation

    private AsFluentValidator Validator { get; set; } = null!;

    protected override void OnAfterRender(bool firstRender) {
      base.OnAfterRender(firstRender);
      // Show clears this flag, so focus moves to the description input once per opening instead of
      // on every render.
      if (!_defaultFocusSet) {
        _defaultFocusSet = true;
        CommonsJs.FocusInputFromBlazor($@"#{IdProvider.GetId("description")}", true);
      }
    }

    private async void HandleTestClockingButtonClicked() {
      // Blank or whitespace-only sample text returns here without calling the server.
      if (string.IsNullOrWhiteSpace(Model.TestClocking)) {
        return;
      }

      await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () => 
      {
        ShowTestResult(await ClockingCustomFormatRpc.ClockingCustomFormatTestAsync(Model.ClockingCustomFormat, Model.TestClocking));
      });
    }

    private async void ConfirmDialog() {
      var isValid = await Validator.ValidateAsync();
      if (!isValid) {
        return;
      }

      var currentOperationInfo = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
      {
        await ClockingCustomFormatsState.SaveEntityAsync(Model.ClockingCustomFormat);
      });

      // A non-null result from the wrapped save skips the close, so the dialog stays open with the
      // values as entered.
      if (currentOperationInfo != null) {
        return;
      }

      CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog() {
      CloseAndNotify(DialogClosedResult.Cancel);
    }

    /// <summary>
    /// Returns null when the parser produced neither kind of clocking, and the caller then shows a
    /// fixed message. When both kinds are set, only the attendance clocking is described because of
    /// the else-if. Each line ends with an HTML break and a newline.
    /// </summary>
    static string? BuildTestResultDescription(ClockingParserResult result) {
      if (result.AttendanceClocking == null && result.CanteenClocking == null) {
        return null;
      }

      var stringBuilder = new StringBuilder();
      if (result.AttendanceClocking != null) {
        var currentElement = result.AttendanceClocking;
        stringBuilder.Append(AppStrings.Commons_AttendanceClocking).Append("<br/>").AppendLine();
        stringBuilder.AppendFormat("{0}: '{1}'", AppStrings.Commons_Badge, currentElement.Badge).Append("<br/>").AppendLine();
        // The same local time fills both placeholders, once as the date and once as the time.
        stringBuilder.AppendFormat(
          "{0}: {1:dd/MM/yyyy} - {1:HH:mm:ss}", 
          AppStrings.Commons_DateTime, 
          currentElement.FinalDateTimeClockingUtc.AsLocalTime())
          .Append("<br/>").AppendLine();
        if (currentElement.FinalDirection == ClockingDirectionType.ClockingDirectionIn) {
          stringBuilder.Append($"{AppStrings.Commons_Direction}: {AppStrings.Commons_EnterDirection}").Append("<br/>").AppendLine();
        } else if (currentElement.FinalDirection == ClockingDirectionType.ClockingDirectionOut) {
          stringBuilder.Append($"{AppStrings.Commons_Direction}: {AppStrings.Commons_ExitDirection}").Append("<br/>").AppendLine();
        } else {
          stringBuilder.Append($"{MainStrings.ClockingCustomFormatTest_DirectionNotRecognized}").Append("<br/>").AppendLine();
        }
        stringBuilder.AppendFormat("{0}: '{1}'", AppStrings.Commons_Causal, currentElement.CausalCode).Append("<br/>").AppendLine();
        stringBuilder.AppendFormat("{0}: '{1}'", AppStrings.Commons_TerminalID, currentElement.TerminalId).Append("<br/>").AppendLine();
      } else if (result.CanteenClocking != null) {
        var currentElement = result.CanteenClocking;
        stringBuilder.Append(AppStrings.Commons_CanteenClocking).Append("<br/>").AppendLine();
        stringBuilder.AppendFormat("{0}: '{1}'", AppStrings.Commons_Badge, currentElement.Badge).Append("<br/>").AppendLine();
        stringBuilder.AppendFormat(
          "{0}: {1:dd/MM/yyyy} - {1:HH:mm:ss}", 
          AppStrings.Commons_DateTime,
          currentElement.DateTimeClockingUtc.AsLocalTime())
          .Append("<br/>").AppendLine();
        stringBuilder.Append($"{AppStrings.Commons_Choice}:").Append("<br/>").AppendLine();
        foreach (var key in currentElement.MealVoicesByCategory.Keys) {
          var element = currentElement.MealVoicesByCategory[key];
          // Only the first voice of each category is printed, for example "key: A" for voices A
          // and B. A category with no voices prints nothing after the colon.
          var voices = element.Voices.ToArray();

          stringBuilder.AppendFormat("{0}: {1}", key, voices.FirstOrDefault()).Append("<br/>").AppendLine();
        }
        stringBuilder.AppendFormat("{0}: '{1}'", AppStrings.Commons_TerminalID, currentElement.TerminalId).Append("<br/>").AppendLine();
      }

      return stringBuilder.ToString();
    }

    private void ShowTestResult(ClockingParserResult result) {
      var resultDescription = BuildTestResultDescription(result) ?? MainStrings.ClockingCustomFormatTest_CannotProcess;
      AppCommons.GlobalDialogsState.ShowInfo(resultDescription, "", null);
    }

    private void CloseAndNotify(DialogClosedResult result) {
      Hide();

      // The callback also gets the model's format on Cancel, so callers must check the result
      // before using it.
      _closedCallback?.Invoke(result, Model.ClockingCustomFormat);
    }

    #endregion

    #region Visibility handling

    private void Hide() {
      IsVisible = false;
      StateHasChanged();
    }

    public void Show(ClockingCustomFormat2 clockingCustomFormat, Action<DialogClosedResult, ClockingCustomFormat2>? closedCallback = null) {
      _defaultFocusSet = false;
      // Reset runs before the new model is built, so the element id used for the focus selector
      // starts over on each opening.
      IdProvider.Reset();
      // Each opening wraps the given format in a new model, so nothing from the previous session
      // is carried over.
      Model = new ClockingCustomFormatEditDialogModel(clockingCustomFormat);

      _closedCallback = closedCallback;

      IsVisible = true;
      StateHasChanged();
    }

    #endregion

  }
}
