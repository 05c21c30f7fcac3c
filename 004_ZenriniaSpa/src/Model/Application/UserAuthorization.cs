/*
 * Pairs an object id with an authorization id; the parameterless constructor leaves both at zero,
 * and both stay settable.
 */
namespace Zenrinia.Spa.Model.Application;

public class UserAuthorization
{
    public UserAuthorization ()
    {
    }

    public UserAuthorization (int objectId, int authorizationId)
    {
        ObjectId        = objectId;
        AuthorizationId = authorizationId;
    }

    public int ObjectId        { get; set; }
    public int AuthorizationId { get; set; }
}
