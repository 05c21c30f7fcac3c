using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Zenrinia.Spa.Rpc.Application.Data;

namespace Zenrinia.Spa.Rpc.Application.DataVariations
{
    /// <summary>
    /// Search access for data variations.
    /// </summary>
    public interface IDataVariationRpc
    {
        /// <summary>
        /// Search the data variations that meet the given filter and returns the results in a list that can also contain included relations as specified in the given args
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        Task<SearchDataVariationsResult> SearchDataVariationsAsync(SearchDataVariationsArgs args);
    }
}
