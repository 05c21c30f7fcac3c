/*
 * Answers permission checks against a list of denials: an object id with no entry is fully
 * allowed, and otherwise only the authorization ids listed for it are refused.
 */
using Zenrinia.Spa.Model.Application;

namespace Zenrinia.Spa.State.Application.Data;

public class AuthorizationCatalog
{
    private readonly IEnumerable<UserAuthorization> _authorizationsDenied;
    private readonly List<int> _objectsIds;


    public AuthorizationCatalog(IEnumerable<UserAuthorization> authorizationsDenied)
    {
        _authorizationsDenied = authorizationsDenied;
        // Object ids are copied once, so objects that are not listed skip the scan over the denied
        // pairs.
        _objectsIds = authorizationsDenied.Select(o => o.ObjectId).ToList();
    }

    public bool HasAuthorization(int objectId, int authorizationId)
    {
        if (!_objectsIds.Contains(objectId)) return true;
        return !_authorizationsDenied.Any(o => o.ObjectId == objectId && o.AuthorizationId == authorizationId);
    }
}
