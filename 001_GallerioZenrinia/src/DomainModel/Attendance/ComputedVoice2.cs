/*
 * Describes a voice derived from other voices within a companies group. AddedVoices lists
 * ComputedVoiceItem2 entries, each naming a base voice with a formula and a computation type. Code
 * and description default to empty and the unit to AsHours; AddedVoices is not created by the
 * constructor.
 */
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class ComputedVoice2 : BaseEntity
    {
        public ComputedVoice2()
        {
            Code = string.Empty;
            Description = string.Empty;
            ComputingType = ComputedVoiceUnitType2.AsHours;
        }

        public long IdCompaniesGroup { get; set; }

        public virtual CompaniesGroup2 CompaniesGroup { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }

        public bool ShowInStats { get; set; }

        public ComputedVoiceUnitType2 ComputingType { get; set; }

        public virtual ICollection<ComputedVoiceItem2> AddedVoices { get; set; }

        /// <summary>
        /// ToString shows "Code - Description", while GetEntityDescription returns only the
        /// description.
        /// </summary>
        public override string ToString()
        {
            return $"{Code} - {Description}";
        }

        public override string GetEntityDescription()
        {
            return Description;
        }
    }
}
