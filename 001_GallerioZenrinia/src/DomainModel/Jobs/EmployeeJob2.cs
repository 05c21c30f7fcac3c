/*
 * Records that one employee is enabled to use one job. It links the two through their Id values
 * and navigation properties, and ToString prints the entity Id followed by the employee and job
 * Ids.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Jobs
{
    /// <summary>
    /// Rappresenta l'enablement di un impiegato all'utilizzo di una commessa.
    /// </summary>
    public class EmployeeJob2 : BaseEntity
    {
        public long IdEmployee { get; set; }
        public virtual Employee2 Employee { get; set; }
        public long IdJob { get; set; }
        public virtual Job2 Job { get; set; }

        public override string ToString()
        {
            return "[" + Id.ToString() + "] " + IdEmployee.ToString() + " - " + IdJob.ToString();
        }
    }
}
