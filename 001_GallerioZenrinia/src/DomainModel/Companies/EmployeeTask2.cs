/*
 * Defines a coded employee task for a companies group, with display text built from name and code.
 * Work risks and protection devices are held as serialized id strings, and the Get/Set pairs parse
 * and write them through UtilSimpleSerializer.
 */
using System.Collections.Generic;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Companies
{
    public class EmployeeTask2 : BaseEntity
    {
        public EmployeeTask2()
        {
            Code = string.Empty;
            Name = string.Empty;
        }

        public long IdCompaniesGroup { get; set; }
        public virtual CompaniesGroup2 CompaniesGroup { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Holds the serialized id sequence; read and write it through GetWorkRisks and
        /// SetWorkRisks.
        /// </summary>
        public string WorkRisks { get; set; }
        public string ProtectionDevices { get; set; }

        public string GetNameWithCode()
        {
            string s = this.Name;

            if (!string.IsNullOrWhiteSpace(this.Code))
                s += " - " + this.Code;

            return s;
        }

        public List<long> GetWorkRisks()
        {
            // long.Parse throws FormatException or OverflowException on any element that is not a
            // valid long.
            return UtilSimpleSerializer.ValuesFromSequence2(WorkRisks, s => long.Parse(s));
        }

        public void SetWorkRisks(IEnumerable<long> idWorkRisks)
        {
            // Replaces the whole stored string; to add one id, read the list, change it, and set
            // it back.
            this.WorkRisks = UtilSimpleSerializer.ValuesToSequence2(idWorkRisks);
        }

        public List<long> GetProtectionDevices()
        {
            return UtilSimpleSerializer.ValuesFromSequence2(this.ProtectionDevices, s => long.Parse(s));
        }

        public void SetProtectionDevices(IEnumerable<long> idProtectionDevices)
        {
            this.ProtectionDevices = UtilSimpleSerializer.ValuesToSequence2(idProtectionDevices);
        }

        /// <summary>
        /// Example: Id 9, Name "Welding", Code "W1" gives "9 - Welding - W1".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} - {1}", this.Id, this.GetNameWithCode());
        }

        public override string GetEntityDescription()
        {
            return Name;
        }
    }
}
