/*
 * Holds the data variations found plus descriptions, grouped first by audit object type and then
 * by a long key.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using System.Collections.Generic;
using System.Linq;

namespace Zenrinia.Spa.Rpc.Application.Data
{
    /// <summary>
    /// Resultados de la búsqueda de variaciones de datos
    /// </summary>
    public class SearchDataVariationsResult
    {
        public IEnumerable<DataVariation> DataVariations { get; set; } = Enumerable.Empty<DataVariation>();

        /// <summary>
        /// The outer dictionary starts empty and has a setter, so it can be replaced.
        /// </summary>
        public Dictionary<AuditObjectType, Dictionary<long,string>> ObjectDescriptionByTypeAndVariation { get; set; } = new Dictionary<AuditObjectType, Dictionary<long, string>>();
    }

}
