using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Grpc.Services.PlanningWithBandShifts.BandPlanningUnitPosition;
using Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

namespace Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandPlanningUnitPosition;

/// <summary>
/// Thin wrapper over the band planning unit position gRPC client: builds each request, awaits the call and maps the
/// DTOs of the response to domain entities. Call failures propagate as RpcException.
/// </summary>
public class BandPlanningUnitPositionRpc : IBandPlanningUnitPositionRpc
{
    private readonly BandPlanningUnitPositionGrpcService.BandPlanningUnitPositionGrpcServiceClient _bandPlanningUnitPositionClient;

    public BandPlanningUnitPositionRpc(BandPlanningUnitPositionGrpcService.BandPlanningUnitPositionGrpcServiceClient bandPlanningUnitPositionClient)
    {
        _bandPlanningUnitPositionClient = bandPlanningUnitPositionClient;
    }

    public async Task<IEnumerable<BandPlanningUnitPosition2>> GetBandPlanningUnitPositionsAsync(long idCompany)
    {
        var response = await _bandPlanningUnitPositionClient
            .GetBandPlanningUnitPositionsAsync(new GetBandPlanningUnitPositionsRequest { IdCompany = idCompany });

        return response.BandPlanningUnitPositions.ToEntities();
    }

    public async Task<BandPlanningUnitPosition2> GetBandPlanningUnitPositionAsync(long id)
    {
        var response = await _bandPlanningUnitPositionClient
            .GetBandPlanningUnitPositionAsync(new GetBandPlanningUnitPositionRequest { Id = id });

        // Null when the response carries no band planning unit position.
        return response.BandPlanningUnitPosition?.ToEntity();
    }

    public async Task DeleteBandPlanningUnitPositionAsync(long idBandPlanningUnitPosition)
    {
        await _bandPlanningUnitPositionClient
            .DeleteBandPlanningUnitPositionAsync(new DeleteBandPlanningUnitPositionRequest { Id = idBandPlanningUnitPosition });
    }

    public async Task<BandPlanningUnitPosition2> SaveBandPlanningUnitPositionAsync(BandPlanningUnitPosition2 bandPlanningUnitPosition)
    {
        var response = await _bandPlanningUnitPositionClient
            .SaveBandPlanningUnitPositionAsync(new SaveBandPlanningUnitPositionRequest { BandPlanningUnitPosition = bandPlanningUnitPosition.ToDto() });

        // Returns the entity as the server sent it back, not the argument passed in.
        return response.BandPlanningUnitPosition.ToEntity();
    }
}
