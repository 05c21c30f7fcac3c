using Microsoft.Extensions.Logging;
using Zenrinia.Spa.State.Application.Data;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.State.Application;

/// <summary>
/// Servicio singleton que almacena el estado de los datos con los que se muestra un toast, así como métodos para gestionar el toast
/// </summary>
public class ToastStateService : StateService<ToastStateService, ToastStateData> {
   public ToastStateService(ILogger<ToastStateService> logger) : base(logger) {
   }

   protected override ToastStateData CreateDefaultState() {
      // The default has no title, and its text is null despite the non-nullable type. It is only
      // set by the first ShowToast.
      return new ToastStateData(null, null!, ToastMessageType.Information);
   }

   /// <summary>
   /// Only the latest toast is held; each call replaces the previous state.
   /// </summary>
   public void ShowToast(string messageTitle, string messageText, ToastMessageType messageType) {
      State = new ToastStateData(messageTitle, messageText, messageType);
      NotifyStateChanged();
   }
}
