/*
 * Three company boolean settings that round-trip through Param2 rows. GetValues builds one
 * parameter per setting, named by a prefix built from the domain and company ids plus a section
 * and property name. LoadValues reads such rows back by stripping that prefix.
 */
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Application;

namespace Gallerio.Zenrinia.Dto.Company
{
    public class CompanySettingsDTO
    {
        public bool GenerateOvertimeRequestOnFullJustification { get; set; }
        public bool HideTimesheetTotalizersExpectedValue { get; set; }
        public bool EnablePortalDashboard { get; set; }

        public void LoadValues(long idDomain, long idCompany, List<Param2> parameters)
        {
            // The prefix is removed by length only, not compared, so every parameter name must be
            // at least as long as it. Names that match no case are ignored, and settings with no
            // row keep their current values.
            var paramKeyPrefix = UtilParameter.CreateParameterKey(string.Empty, idDomain, 0, idCompany);
            foreach (var p in parameters)
            {
                var s = p.Name[paramKeyPrefix.Length..];

                switch (s)
                {
                    // When names repeat, the last row wins; false is passed to AsBool as its
                    // default.
                    case "Computation_" + nameof(GenerateOvertimeRequestOnFullJustification): GenerateOvertimeRequestOnFullJustification = p.AsBool(false); break;
                    case "Settings_" + nameof(HideTimesheetTotalizersExpectedValue): HideTimesheetTotalizersExpectedValue = p.AsBool(false); break;
                    case "Settings_" + nameof(EnablePortalDashboard): EnablePortalDashboard = p.AsBool(false); break;
                }
            }
        }
        public ICollection<Param2> GetValues(long idDomain, long idCompany)
        {
            var paramKeyPrefix = UtilParameter.CreateParameterKey(string.Empty, idDomain, 0, idCompany);

            return new[]
            {
                CreateParam(paramKeyPrefix, "Computation_" + nameof(GenerateOvertimeRequestOnFullJustification), GenerateOvertimeRequestOnFullJustification),
                CreateParam(paramKeyPrefix, "Settings_" + nameof(HideTimesheetTotalizersExpectedValue), HideTimesheetTotalizersExpectedValue),
                CreateParam(paramKeyPrefix, "Settings_" + nameof(EnablePortalDashboard), EnablePortalDashboard),
            };
        }
        /// <summary>
        /// The name is the prefix plus the key, for example the prefix followed by
        /// Settings_EnablePortalDashboard, and the boxed value goes to SetValue.
        /// </summary>
        static private Param2 CreateParam(string prefix, string key, object value)
        {
            var p = new Param2() { Name = prefix + key };
            p.SetValue(value);

            return p;
        }
    }
}
