/*
 * Reads and writes company-group variables, their validity periods and their values over gRPC.
 * Single variables are fetched, saved and deleted one at a time, while validity and value edits go
 * to the server together in one SaveVariablesChangesAsync request carrying deletions and saves.
 * GetVariableValuesAsync takes validity ids, such as those returned by GetVariablesValiditiesAsync
 * for a date range.
 */
using Google.Protobuf.WellKnownTypes;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Grpc.Services.Application.Variable;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.Application;

namespace Zenrinia.Spa.Rpc.Application.Variables;

public class VariableRpc : IVariableRpc
{
    private readonly VariableGrpcService.VariableGrpcServiceClient _variableClient;

    public VariableRpc(VariableGrpcService.VariableGrpcServiceClient variableClient)
    {
        _variableClient = variableClient;
    }

    public async Task<IEnumerable<Variable2>> GetVariablesAsync(long idCompaniesGroup)
    {
        var response = await _variableClient.GetVariablesAsync(new GetVariablesRequest { IdCompaniesGroup = idCompaniesGroup });
        return response.Variables.ToEntities();
    }

    public async Task<Variable2?> GetVariableAsync(long id)
    {
        var response = await _variableClient.GetVariableAsync(new GetVariableRequest { Id = id });
        // A reply without a variable yields null rather than an entity.
        return response.Variable?.ToEntity();
    }

    public async Task DeleteVariableAsync(long id)
    {
        await _variableClient.DeleteVariableAsync(new DeleteVariableRequest { Id = id });
    }

    public async Task<Variable2> SaveVariableAsync(Variable2 entity)
    {
        var response = await _variableClient.SaveVariableAsync(new SaveVariableRequest { Variable = entity.ToDto() });
        return response.Variable.ToEntity();
    }

    public async Task SaveVariablesChangesAsync(
        IEnumerable<long> idVariablesValiditiesToDelete,
        IEnumerable<VariablesValidity2> variablesValiditiesToSave,
        IEnumerable<VariableValue2> variableValuesToSave)
    {
        // These collection initializers call the repeated fields' Add overload that takes a
        // sequence, which appends every converted DTO.
        var request = new SaveVariablesChangesRequest
        {
            VariablesValiditiesToSave = { variablesValiditiesToSave.ToDtos() },
            VariableValuesToSave = { variableValuesToSave.ToDtos() }
        };
        // Validity deletions, validity saves and value saves all travel in this one request, so
        // the server receives them in a single call.
        request.IdVariablesValiditiesToDelete.AddRange(idVariablesValiditiesToDelete);
        await _variableClient.SaveVariablesChangesAsync(request);
    }

    public async Task<IEnumerable<VariablesValidity2>> GetVariablesValiditiesAsync(long idCompaniesGroup, DateTime fromDate, DateTime toDate)
    {
        var response = await _variableClient.GetVariablesValiditiesAsync(new GetVariablesValiditiesRequest
        {
            IdCompaniesGroup = idCompaniesGroup,
            FromValidityDate = fromDate.AsTimestampNoUtc(),
            ToValidityDate = toDate.AsTimestampNoUtc()
        });

        return response.VariablesValidities.ToEntities();
    }

    public async Task<IEnumerable<VariableValue2>> GetVariableValuesAsync(long idCompaniesGroup, IEnumerable<long> idVariablesValidities)
    {
        var request = new GetVariableValuesRequest
        {
            IdCompaniesGroup = idCompaniesGroup
        };
        // Every validity id is copied into the request; an empty sequence still sends the request,
        // with no ids.
        request.IdVariablesValidities.AddRange(idVariablesValidities);
        var response = await _variableClient.GetVariableValuesAsync(request);

        return response.VariableValues.ToEntities();
    }
}
