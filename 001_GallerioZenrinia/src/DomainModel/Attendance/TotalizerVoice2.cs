/*
 * Links a voice to a totalizer definition together with the aggregation mode used for it.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class TotalizerVoice2 : BaseEntity
    {
        #region Properties

        public long IdTotalizerDefinition { get; set; }
        public virtual TotalizerDefinition2 TotalizerDefinition { get; set; }
        
        public VoiceAggregationMode2 AggregationMode { get; set; }
        public long IdVoice { get; set; }
        public virtual BaseVoice2 Voice { get; set; }

        #endregion Properties
    }
}
