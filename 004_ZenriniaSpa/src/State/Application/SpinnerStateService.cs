using Microsoft.Extensions.Logging;
using Zenrinia.Spa.State.Application.Data;

namespace Zenrinia.Spa.State.Application;

/// <summary>
/// Servicio singleton que almacena el estado del mensaje con el que se muestra la animaciín de espera,
/// así como métodos para gestionarla
/// </summary>
public class SpinnerStateService : StateService<SpinnerStateService, SpinnerStateData> {
   public SpinnerStateService(ILogger<SpinnerStateService> logger) : base(logger) {
   }

   protected override SpinnerStateData CreateDefaultState() {
      return new SpinnerStateData(false);
   }

   /// <summary>
   /// Each call replaces State with a new object. Calls do not nest, so a single Hide after several
   /// Show calls hides the spinner.
   /// </summary>
   public void Show() {
      State = new SpinnerStateData(true);
      NotifyStateChanged();
   }

   public void Hide() {
      State = new SpinnerStateData(false);
      NotifyStateChanged();
   }
}
