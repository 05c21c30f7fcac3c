/*
 * Stores one employee's computed and accrued values for a totalizer definition at a competence
 * date, the date they were computed, and an optional overflow totalizer id with its overflow
 * value.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using System;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class TotalizerPartialResult2 : BaseEntity
    {
        #region Properties

        public long IdTotalizerDefinition { get; set; }
        public virtual TotalizerDefinition2 TotalizerDefinition { get; set; }

        public long IdEmployee { get; set; }
        public virtual Employee2 Employee { get; set; }
        public DateTime CompetenceDate { get; set; }
        public decimal ComputedValue { get; set; }
        public decimal AccruedValue { get; set; }
        public DateTime ComputedDate { get; set; }
        public long? IdOverflowTotalizerDefinition { get; set; }
        public decimal OverflowValue { get; set; }

        #endregion Properties
    }
}
