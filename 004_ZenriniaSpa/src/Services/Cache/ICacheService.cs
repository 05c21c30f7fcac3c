/*
 * Key-based cache with optional expiry. The GetOrAdd forms take a factory that produces the value,
 * the async form also accepts an optional callback, and values can be set, read or removed
 * directly.
 */
using System;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Services.Cache {
    /// <summary>
    /// Proporciona la interfaz de un servicio de caché.
    /// </summary>
    public interface ICacheService {

        T GetOrAdd<T>(string key, Func<T> addItemFactory, TimeSpan? expiry = null);

        Task<T> GetOrAddAsync<T>(string key, Func<Task<T>> addItemFactory, TimeSpan? expiry = null, Func<Task> cacheUpdatedCallback = null);
        void SetData(string key, object data, TimeSpan? expiry = null);

        T GetData<T>(string key);

        void RemoveData(string key);
    }
}
