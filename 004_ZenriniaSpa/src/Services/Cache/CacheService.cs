/*
 * Wraps an injected IMemoryCache with string-keyed get-or-create, read, write and remove
 * operations. The get-or-create paths apply the optional expiry as a sliding window. SetData
 * applies it as an absolute lifetime counted from the write.
 */
using Microsoft.Extensions.Caching.Memory;

namespace Zenrinia.Spa.Services.Cache;

public class CacheService : ICacheService
{
    private readonly IMemoryCache _cache;

    public CacheService(IMemoryCache cache)
    {
        _cache = cache;
    }

    public T GetOrAdd<T>(string key, Func<T> addItemFactory, TimeSpan? expiry = default) =>
        _cache.GetOrCreate(key, entry =>
        {
            if (expiry is not null)
            {
                entry.SlidingExpiration = expiry;
            }

            return addItemFactory();
        });

    public async Task<T> GetOrAddAsync<T>(string key, Func<Task<T>> addItemFactory, TimeSpan? expiry = default,
        Func<Task>? cacheUpdatedCallback = null)
    {
        bool cacheUpdated = false;

        T result = await _cache.GetOrCreateAsync(key, entry =>
        {
            // Only a cache miss runs this factory, so the flag is set only when the entry was
            // created by this call.
            cacheUpdated = true;

            if (expiry is not null)
            {
                entry.SlidingExpiration = expiry;
            }

            return addItemFactory();
        });

        if (cacheUpdated && cacheUpdatedCallback is not null)
        {
            await cacheUpdatedCallback.Invoke();
        }

        return result;
    }

    public T GetData<T>(string key)
    {
        return _cache.Get<T>(key);
    }

    public void SetData(string key, object data, TimeSpan? expiry = null)
    {
        if (!expiry.HasValue)
        {
            _cache.Set(key, data);
        }
        else
        {
            // This Set overload sets an absolute expiry relative to now, so reads do not extend
            // it.
            _cache.Set(key, data, expiry.Value);
        }
    }

    public void RemoveData(string key)
    {
        _cache.Remove(key);
    }
}
