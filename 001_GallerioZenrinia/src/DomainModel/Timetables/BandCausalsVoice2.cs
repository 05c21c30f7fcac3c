/*
 * Entity mapping one base voice, within a companies group, to two band causals: one held as the
 * daily causal and one as the total-time causal. Both are BandCausal2 rows, each reached through
 * its own id and navigation property.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Timetables
{
    public class BandCausalsVoice2 : BaseEntity
    {
        public long IdCompaniesGroup { get; set; }
        public virtual CompaniesGroup2 CompaniesGroup { get; set; } = null!;

        public long IdDailyBandCausal { get; set; }
        public virtual BandCausal2 DailyBandCausal { get; set; } = null!;

        public long IdTotalTimeBandCausal { get; set; }
        public virtual BandCausal2 TotalTimeBandCausal { get; set; } = null!;

        public long IdBaseVoice { get; set; }
        public virtual BaseVoice2 BaseVoice { get; set; } = null!;
    }
}
