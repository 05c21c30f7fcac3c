using System.Threading.Tasks;

namespace Zenrinia.Spa.State {
    /// <summary>
    /// Proporciona los servicios de "registro" y "borrado" para los diferentes services de caché.
    /// </summary>
    public interface ISharedStateRegistryService {
        /// <summary>
        /// Añade al registro la instancia de un service de caché.
        /// </summary>
        void RegisterStateServiceInstance(ISharedStateService stateService);

        /// <summary>
        /// Elimina del registro la instancia de un service de caché.
        /// </summary>
        void UnregisterStateServiceInstance(ISharedStateService stateService);

        /// <summary>
        /// Ordena a todas las instancias de los services de caché que contiene el registro que limpien sus cachés.
        /// </summary>
        Task ResetStateServicesAsync();
    }
}
