/*
 * Hands out stable ids per base name: the first request for "grid" stores "grid-" followed by a
 * new GUID, and later calls return that same value until Reset clears every stored id.
 */
namespace Zenrinia.Spa.Services.Application;

public sealed class IdProviderService
{
    //
    // - Fields
    //
    private readonly Dictionary<string, string> _ids = new();

    public string GetId(string baseName)
    {
        if (!_ids.ContainsKey(baseName))
        {
            _ids.Add(baseName, baseName + "-" + Guid.NewGuid());
        }

        return _ids[baseName];
    }

    public void Reset()
    {
        _ids.Clear();
    }
}
