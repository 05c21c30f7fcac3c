/*
 * A named job type belonging to a company, shown as its Id in brackets followed by its Name by
 * ToString and as its Name alone by GetEntityDescription.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Jobs
{
    public class JobType2: BaseEntity
    {
        public JobType2() {
            this.Name = string.Empty;
        }

        public long IdCompany { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return "[" + this.Id.ToString() + "] " + this.Name;
        }

        public override string GetEntityDescription()
        {
            return this.Name;
        }

    } /* JobType */

} /* Gallerio.Zenrinia.DomainModel.Jobs */
