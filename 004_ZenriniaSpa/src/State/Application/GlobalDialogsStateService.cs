/*
 * Holds the state of three separate global dialogs and lets any caller open or close them: a
 * yes/no confirmation, a delete confirmation that lists item names, and a titled message dialog.
 * Every operation follows the same order. It takes a copy from CloneState, changes only the fields
 * of one dialog, assigns the copy to State, and then calls NotifyStateChanged, so listeners are
 * told only once the state is complete. Callbacks are stored in the state and are not invoked by
 * this class.
 */
using Microsoft.Extensions.Logging;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Application.Data;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.State.Application;

/// <summary>
/// Servicio singleton que almacena el estado del mensaje con el que se muestra el diálogo de confirmación,
/// así como métodos para gestionar el diálogo
/// </summary>
public class GlobalDialogsStateService : StateService<GlobalDialogsStateService, DialogsStateData> {
   /// <summary>
   /// Every method that changes state starts from this copy rather than editing State in place.
   /// </summary>
   private DialogsStateData CloneState() {
      var state = UtilReflection.ShallowCopy(this.State, false);

      return state;
   }

   public GlobalDialogsStateService(ILogger<GlobalDialogsStateService> logger) : base(logger) {
   }

   protected override DialogsStateData CreateDefaultState() {
      return new DialogsStateData();
   }

   public void ShowConfirm(string message, Action confirmed, Action? denied = null) {
      var state = CloneState();
      state.ConfirmDialogVisible = true;
      state.ConfirmDialogMessage = message;
      state.ConfirmedCallback = confirmed;
      state.DeniedCallback = denied;
      State = state;
      NotifyStateChanged();
   }

   /// <summary>
   /// Clears the message and both callbacks as well as hiding the dialog, so a closed confirmation
   /// keeps no reference to the caller's actions.
   /// </summary>
   public void ResetConfirm() {
      var state = CloneState();
      state.ConfirmDialogVisible = false;
      state.ConfirmDialogMessage = string.Empty;
      state.ConfirmedCallback = null;
      state.DeniedCallback = null;
      State = state;
      NotifyStateChanged();
   }
   public void ResetMessage() {
      var state = CloneState();
      state.MessageDialogVisible = false;
      state.MessageDialogMessage = string.Empty;
      state.MessageDialogTitle = string.Empty;
      state.MessageDialogCallback = null;
      // The type goes back to Information, the same fallback that GetTitleOrDefault uses.
      state.MessageDialogType = MessageDialogType.Information;
      State = state;
      NotifyStateChanged();
   }

   public void ShowConfirmUnsavedChanges(Action confirmed, Action? denied = null) {
      ShowConfirm(AppStrings.Confirm_DiscardUnsavedChanges, confirmed, denied);
   }

   /// <summary>
   /// Item names are sorted with the default string comparer before they are stored, so ["b", "a"]
   /// is shown as ["a", "b"]. The custom message is cleared so that one left by
   /// ShowConfirmDeleteCustomMessage does not carry over.
   /// </summary>
   public void ShowConfirmDelete(IEnumerable<string> itenNames, Action<bool> callback) {
      var state = CloneState();
      state.ConfirmDeleteDialogVisible = true;
      state.ConfirmDeleteItemNames = itenNames.OrderBy(o => o).ToArray();
      state.ConfirmDeleteCustomMessage = null;
      state.DeleteConfirmCallback = callback;
      State = state;
      NotifyStateChanged();
   }

   public void ShowConfirmDeleteCustomMessage(IEnumerable<string> itenNames, string confirmDeleteCustomMessage, Action<bool> callback) {
      var state = CloneState();
      state.ConfirmDeleteDialogVisible = true;
      state.ConfirmDeleteItemNames = itenNames.OrderBy(o => o).ToArray();
      state.ConfirmDeleteCustomMessage = confirmDeleteCustomMessage;
      state.DeleteConfirmCallback = callback;
      State = state;
      NotifyStateChanged();
   }

   public void ResetConfirmDelete() {
      var state = CloneState();
      state.ConfirmDeleteDialogVisible = false;
      state.ConfirmDeleteItemNames = Array.Empty<string>();
      state.ConfirmDeleteCustomMessage = null;
      state.DeleteConfirmCallback = null;
      this.State = state;
      NotifyStateChanged();
   }

   public void ShowInfo(string message, string title = "", Action? callback = null) {
      ShowMessageDialog(MessageDialogType.Information, message, title, callback);
   }

   public void ShowWarn(string message, string title = "", Action? callback = null) {
      ShowMessageDialog(MessageDialogType.Warning, message, title, callback);
   }

   public void ShowError(string message, string title = "", Action? callback = null) {
      ShowMessageDialog(MessageDialogType.Error, message, title, callback);
   }

   /// <summary>
   /// The title passes through GetTitleOrDefault, so the empty default from ShowInfo, ShowWarn and
   /// ShowError becomes the localized title for the type.
   /// </summary>
   public void ShowMessageDialog(MessageDialogType type, string message, string title = "", Action? callback = null) {
      var state = CloneState();
      state.MessageDialogVisible = true;
      state.MessageDialogTitle = GetTitleOrDefault(title, type);
      state.MessageDialogMessage = message;
      state.MessageDialogType = type;
      state.MessageDialogCallback = callback;
      State = state;
      NotifyStateChanged();
   }

   private static string GetTitleOrDefault(string title, MessageDialogType type) {
      // A blank or whitespace title, such as " ", gets the localized name of the dialog type; an
      // unknown type falls back to the Information text.
      if (string.IsNullOrWhiteSpace(title)) {
         return type switch {
            MessageDialogType.Information => AppStrings.MessageDialog_Information,
            MessageDialogType.Warning => AppStrings.MessageDialog_Warning,
            MessageDialogType.Error => AppStrings.MessageDialog_Error,
            _ => AppStrings.MessageDialog_Information,
         };
      } else {
         return title;
      }
   }
}
