/*
 * Configures a company's pay export: a name, a pay-code exclusion string, two flags for the two
 * pay-code sets, and two id lists of recalculations to export. Those lists are stored as
 * serialized strings and accessed through the Get/Set methods.
 */
using System.Collections.Generic;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Companies
{
    public class PayExportConfiguration : BaseEntity
    {
        public PayExportConfiguration()
        {
            Name = string.Empty;
            PayCodesExclusionList = string.Empty;

            // Empty strings keep the serialized lists non-null until Set is called.
            IdsExportDailyRecalculations = string.Empty;
            IdsExportTotalRecalculations = string.Empty;
        }

        public long IdCompany { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Kept as a raw string; nothing in this class parses it.
        /// </summary>
        public string PayCodesExclusionList { get; set; }
        public bool ExportPayCodes1 { get; set; }
        public bool ExportPayCodes2 { get; set; }
        public string IdsExportTotalRecalculations { get; set; }
        public string IdsExportDailyRecalculations { get; set; }

        /// <summary>
        /// Parses with the shared long parser. Changing the returned list does not update the
        /// stored string until SetIdsExportDailyRecalculations is called.
        /// </summary>
        public List<long> GetIdsExportDailyRecalculations()
        {            
            return global::Zenrinia.Commons.Util.UtilSimpleSerializer.ValuesFromSequence2(this.IdsExportDailyRecalculations, global::Zenrinia.Commons.Util.UtilSimpleSerializer.LONG_VALUE_PARSER);
        }

        public void SetIdsExportDailyRecalculations(IEnumerable<long> values)
        {
            // Overwrites the whole serialized string with the given values.
            this.IdsExportDailyRecalculations = global::Zenrinia.Commons.Util.UtilSimpleSerializer.ValuesToSequence2(values);
        }


        public List<long> GetIdsExportTotalRecalculations()
        {
            // Parses the same way as the daily list, but from IdsExportTotalRecalculations.
            return global::Zenrinia.Commons.Util.UtilSimpleSerializer.ValuesFromSequence2(this.IdsExportTotalRecalculations, global::Zenrinia.Commons.Util.UtilSimpleSerializer.LONG_VALUE_PARSER);
        }

        public void SetIdsExportTotalRecalculations(IEnumerable<long> values)
        {
            // Overwrites the whole serialized string with the given values.
            this.IdsExportTotalRecalculations = global::Zenrinia.Commons.Util.UtilSimpleSerializer.ValuesToSequence2(values);
        }
    }
}
