/*
 * Loads a JavaScript module by name and returns an IJSObjectReference for invoking it.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using Microsoft.JSInterop;

namespace Zenrinia.Spa.Services.JsInterop;

[PublicAPI]
public interface IModuleImporterInteropService {
    
    Task<IJSObjectReference> ImportModule(string moduleName);
}
