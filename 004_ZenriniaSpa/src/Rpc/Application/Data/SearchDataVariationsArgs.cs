/*
 * Filters for searching recorded data variations: group and company ids, an optional variation
 * type and object type, employee ids, an optional user and a date range.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenrinia.Spa.Rpc.Application.Data
{
    /// <summary>
    /// Argumentos de la búsqueda de variaciones de datos
    /// </summary>
    public class SearchDataVariationsArgs
    {
        public long IdCompaniesGroup { get; set; }

        public long IdCompany { get; set; }

        public AuditVariationType? VariationType { get; set; }

        public AuditObjectType? SelectObjectType { get; set; }

        /// <summary>
        /// Starts as an empty sequence, not null, so consumers can enumerate it without a null
        /// check.
        /// </summary>
        public IEnumerable<long> IdEmployees { get; set; } = Enumerable.Empty<long>();

        public long? IdUser { get; set; }

        public DateTime FromDate { get; set; }

        public DateTime UntilDate { get; set; }


    }

}
