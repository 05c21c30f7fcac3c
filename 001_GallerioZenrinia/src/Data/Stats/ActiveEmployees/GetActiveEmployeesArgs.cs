/*
 * Input for the active-employee statistics: company, year and an optional set of employee ids,
 * which starts as an empty sequence rather than null.
 */
using Gallerio.Zenrinia.DomainModel;
using Gallerio.Zenrinia.Model;
using System.Collections.Generic;
using System.Linq;

namespace Gallerio.Zenrinia.Data.Stats.ActiveEmployees
{
    public class GetActiveEmployeesArgs
    {
        public long IdCompany { get; set; }
        public int Year { get; set; }

        public IEnumerable<long> IdEmployees { get; set; } = Enumerable.Empty<long>();
    }
}
