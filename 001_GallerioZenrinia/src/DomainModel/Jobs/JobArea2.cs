using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Jobs
{
    /// <summary>
    /// Rappresenta una zona per le commesse.
    /// </summary>
    public class JobArea2 : BaseEntity
    {
        public JobArea2()
        {
            Name = string.Empty;
        }

        /// <summary>
        /// L'Id dell'arzienda proprieteria della zona.
        /// </summary>
        public long IdCompany { get; set; }
        /// <summary>
        /// Il nome della zona.
        /// </summary>
        public string Name { get; set; }

        public override string ToString()
        {
            return "[" + Id.ToString() + "] " + Name;
        }

        public override string GetEntityDescription()
        {
            return Name;
        }
    }
}
