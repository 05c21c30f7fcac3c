/*
 * Two company print settings, a logo-centering flag and a header text, that round-trip through
 * Param2 rows named by a domain-and-company prefix plus a Print_ key.
 */
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Application;

namespace Gallerio.Zenrinia.Dto.Company
{
    public class PrintSettingsDTO
    {
        public bool CompanyLogoCentered { get; set; }
        public string CompanyTextHeader { get; set; } = string.Empty;

        public void LoadValues(long idDomain, long idCompany, List<Param2> parameters)
        {
            var paramKeyPrefix = UtilParameter.CreateParameterKey(string.Empty, idDomain, 0, idCompany);
            foreach (var p in parameters)
            {
                // The prefix is stripped by length without being compared, so each name must be at
                // least that long. Unmatched names are skipped, and absent settings keep their
                // defaults of false and empty.
                var s = p.Name[paramKeyPrefix.Length..];

                switch (s)
                {
                    case "Print_" + nameof(CompanyLogoCentered): CompanyLogoCentered = p.AsBool(false); break;
                    // An empty string is passed to AsString as the default for the header.
                    case "Print_" + nameof(CompanyTextHeader): CompanyTextHeader = p.AsString(""); break;
                }
            }
        }
        public ICollection<Param2> GetValues(long idDomain, long idCompany)
        {
            var paramKeyPrefix = UtilParameter.CreateParameterKey(string.Empty, idDomain, 0, idCompany);

            return new List<Param2>()
            {
                CreateParam(paramKeyPrefix, "Print_" + nameof(CompanyLogoCentered), CompanyLogoCentered),
                CreateParam(paramKeyPrefix, "Print_" + nameof(CompanyTextHeader), CompanyTextHeader),
            };
        }

        /// <summary>
        /// Builds a row named prefix plus key and hands the boxed value to SetValue.
        /// </summary>
        static private Param2 CreateParam(string prefix, string key, object value)
        {
            var p = new Param2() { Name = prefix + key };
            p.SetValue(value);

            return p;
        }
    }
}
