using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Model;
using System;
using System.Collections.Generic;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts
{
    /// <summary>
    /// Turno di lavoro pianificato.
    /// </summary>
    public class PlannedBandShift2 : BaseEntity
    {
        public long IdDomain { get; set; }
        /// <summary>
        /// Se valorizzato, il turno pianificato appartiene ad una simulazione di pianificazione.
        /// </summary>
        public long? IdPlanningSimulation { get; set; }
        /// <summary>
        /// Unità di pianificazione.
        /// </summary>
        public long IdPlanningUnit { get; set; }
        public virtual PlanningUnit2 PlanningUnit { get; set; }
        /// <summary>
        /// La posizione su cui viene pianificato il turno di lavoro.
        /// Se il turno di lavoro non viene pianificato su nessuna posizione (ad es: infermieri liberi),
        /// il campo viene impostato a null.
        /// </summary>
        public long? IdBandPlanningUnitPosition { get; set; }
        public virtual BandPlanningUnitPosition2 BandPlanningUnitPosition { get; set; }
        /// <summary>
        /// Se valorizzato, il turno pianificato riguarda l'impiegato indicato.
        /// </summary>
        public long? IdEmployee { get; set; }
        /// <summary>
        /// Se il turno è pianificato, nella maggior parte dei casi esisterà una BandShiftBand identificabile.
        /// E' possibile per ogni modo creare turni non associati direttamente a bande orarie.
        /// </summary>
        public long? IdShiftBand { get; set; }
        public virtual ShiftBand2 ShiftBand { get; set; }
        /// <summary>
        /// La data del turno in questione.
        /// </summary>
        public DateTime DayDate { get; set; }
        /// <summary>
        /// Indica se il turno è vincolato da impegno dell'impiegato o da assenza.
        /// </summary>
        public bool Constrained { get; set; }

        /// <summary>
        /// Returns only the id, so two shifts print alike only when their ids match.
        /// </summary>
        public override string ToString()
        {
            return this.Id.ToString();
        }

        /// <summary>
        /// Returns an empty string for shifts without a band; otherwise the band id must be a key
        /// in the map or the indexer throws KeyNotFoundException.
        /// </summary>
        public String GetIntervalDescription(Dictionary<long, ShiftBand2> shiftBands)
        {
            if (!this.IdShiftBand.HasValue)
            {
                return String.Empty;
            }
            var shiftBand = shiftBands[this.IdShiftBand.Value];
            // Output looks like "M (08:00-14:00)", with times in the current culture's short time
            // format.
            return String.Format("{0} ({1:t}-{2:t})", shiftBand.Code, shiftBand.StartTime, shiftBand.EndTime);
        }
    }
}
