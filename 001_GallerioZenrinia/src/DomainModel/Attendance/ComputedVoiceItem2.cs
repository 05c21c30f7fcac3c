/*
 * Holds one component of a ComputedVoice2: a base voice id, a formula string that starts empty,
 * and a computation type. It links back to its parent through IdComputedVoice. ToString shows only
 * the base voice id.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class ComputedVoiceItem2 : BaseEntity
    {
        public ComputedVoiceItem2()
        {
            Formula = string.Empty;
        }

        public long IdBaseVoice { get; set; }

        public string Formula { get; set; }

        public long IdComputedVoice { get; set; }

        public virtual ComputedVoice2 ComputedVoice { get; set; }

        public ComputationVoiceType2 ComputationType { get; set; }

        public override string ToString()
        {
            return $"Ref.Base Voice {IdBaseVoice}";
        }
    }
}
