using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Stores one authorization entry for a user: an object id, an authorization id and whether it
    /// is denied.
    /// </summary>
    public class UserAuthorization2 : BaseEntity
    {
        public long IdUser { get; set; }
        public virtual User2 User { get; set; }

        public int ObjectId { get; set; }
        public int AuthorizationId { get; set; }

        public bool Denied { get; set; }
    }
}
