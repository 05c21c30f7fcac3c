/*
 * One user's row in an event-category authorization list. The user id and name are fixed at
 * construction, while Authorized and AuthorizationType stay settable for editing.
 */
using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.Model.HR.Dialogs.Data
{
    public class EventCategoryUserAuthorization
    {
        public EventCategoryUserAuthorization(long idUser, string userName, bool authorized, AuthorizationType2 authorizationType)
        {
            IdUser = idUser;
            UserName = userName;
            Authorized = authorized;
            AuthorizationType = authorizationType;
        }

        public long IdUser { get; }
        public string UserName { get; }
        public bool Authorized { get; set; }
        public AuthorizationType2 AuthorizationType { get; set; }

    }
}
