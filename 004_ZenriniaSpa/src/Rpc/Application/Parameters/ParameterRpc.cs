/*
 * Wraps the parameter gRPC client to fetch graphic settings for a companies group and company,
 * mapping the reply to a DTO with ToEntity.
 */
using Grpc.Core;
using System;
using System.Threading.Tasks;
using Zenrinia.Grpc.Services.Application.Parameter;
using Zenrinia.Grpc.Shared.Extensions.Dto.Application;

namespace Zenrinia.Spa.Rpc.Application.Parameters
{
    public class ParameterRpc : IParameterRpc
    {
        private readonly ParameterGrpcService.ParameterGrpcServiceClient _parameterClient;

        public ParameterRpc(ParameterGrpcService.ParameterGrpcServiceClient parameterClient)
        {
            _parameterClient = parameterClient;
        }

        /// <summary>
        /// Both ids are sent as given; the reply's GraphicSettings message is converted, and a gRPC
        /// failure surfaces as an exception from the await.
        /// </summary>
        public async Task<Gallerio.Zenrinia.Dto.Application.GraphicSettingsDTO> GetGraphicSettingsAsync(long idCompaniesGroup, long idCompany)
        {
            var request = new GetGraphicSettingsRequest()
            {
                IdCompaniesGroup = idCompaniesGroup,
                IdCompany = idCompany
            };
            var response = await _parameterClient.GetGraphicSettingsAsync(request);
            return response.GraphicSettings.ToEntity();
        }

    }
}
