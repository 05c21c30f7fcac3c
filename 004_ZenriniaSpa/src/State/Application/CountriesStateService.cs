using Microsoft.Extensions.Logging;
using Zenrinia.Spa.Rpc.Application;

namespace Zenrinia.Spa.State.Application;

/// <summary>
/// The countries (code to name), loaded from the server on first request and then kept.
/// </summary>
public class CountriesStateService : StateService<CountriesStateService, IDictionary<string, string>> {
   private readonly IAppRpc _appRpc;

   public CountriesStateService(ILogger<CountriesStateService> logger, IAppRpc appRpc) : base(logger) {
      _appRpc = appRpc;
   }

   protected override IDictionary<string, string> CreateDefaultState() {
      return new Dictionary<string, string>();
   }

   public async Task<IDictionary<string, string>> GetCountriesAsync() {
      if (State.Count == 0) {
         State = await _appRpc.GetCountriesAsync();
         NotifyStateChanged();
      }

      return State;
   }
}
