/*
 * Declares one call that fetches graphic settings for a companies group and company.
 */
using Gallerio.Zenrinia.Dto.Application;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Application.Parameters
{
    public interface IParameterRpc
    {
        Task<GraphicSettingsDTO> GetGraphicSettingsAsync(long idCompaniesGroup, long idCompany);
    }
}
