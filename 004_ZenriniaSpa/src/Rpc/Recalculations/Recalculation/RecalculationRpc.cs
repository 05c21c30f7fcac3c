/*
 * Adapts the recalculation gRPC service to domain types: each method packs its arguments into a
 * request message, awaits a single call on the injected client and converts the reply with
 * ToEntity, ToEntities or a field-by-field copy. The client, set once in the constructor, is the
 * only state. No call is caught here, so a failed call reaches the caller as the client's
 * exception.
 */
using Google.Protobuf.WellKnownTypes;

using Gallerio.Zenrinia.Data.Recalculations;
using Gallerio.Zenrinia.DomainModel.Recalculations;

using Zenrinia.Grpc.Services.Recalculations.Recalculation;
using Zenrinia.Grpc.Shared.Extensions.Model.Recalculations;

namespace Zenrinia.Spa.Rpc.Recalculations.Recalculation;
public class RecalculationRpc : IRecalculationRpc
{
    private readonly RecalculationGrpcService.RecalculationGrpcServiceClient _recalculationClient;

    public RecalculationRpc(RecalculationGrpcService.RecalculationGrpcServiceClient recalculationClient)
    {
        _recalculationClient = recalculationClient;
    }

    public async Task<CheckFormulaResult> CheckFormulaAsync(string formula)
    {
        var result = await _recalculationClient.CheckFormulaAsync(new CheckFormulaRequest
        {
            Formula = formula
        });
        var checkResult = result.CheckResult;
        // Copies each flag of the service's check result into the domain result. DecimalResult
        // needs an explicit cast because protobuf has no decimal scalar type, so the wire field
        // cannot already be a System.Decimal.
        return new CheckFormulaResult
        {
            BoolResult = checkResult.BoolResult,
            DecimalResult = (decimal)checkResult.DecimalResult,
            EvaluationFailed = checkResult.EvaluationFailed,
            HasBooleanResult = checkResult.HasBooleanResult,
            HasEmptyResult = checkResult.HasEmptyResult,
            HasInvalidPlaceHolders = checkResult.HasInvalidPlaceHolders,
            HasNumericResult = checkResult.HasNumericResult
        };
    }

    public async Task<Recalculation2> CopyRecalculationAsync(long idRecalculation, string copyName)
    {
        var request = new CopyRecalculationRequest { CopyName = copyName, IdRecalculationToCopy = idRecalculation };
        var response = await _recalculationClient.CopyRecalculationAsync(request);
        return response.RecalculationCreated.ToEntity();
    }

    public async Task DeleteRecalculationAsync(long id)
    {
        await _recalculationClient.DeleteRecalculationAsync(new DeleteRecalculationRequest { Id = id });
    }

    public async Task<IEnumerable<Recalculation2>> GetRecalculationsAsync(long idCompaniesGroup)
    {
        var response = await _recalculationClient.GetRecalculationsAsync(new GetRecalculationsRequest { IdCompaniesGroup = idCompaniesGroup });
        return response.Recalculations.ToEntities();
    }

    public async Task<Recalculation2> GetRecalculationAsync(long id)
    {
        var response = await _recalculationClient.GetRecalculationAsync(new GetRecalculationRequest { Id = id });
        // An unset message field reads as null in generated protobuf C#, so a missing
        // recalculation yields null instead of throwing.
        return response.Recalculation?.ToEntity();
    }

    public async Task<Recalculation2> SaveRecalculationAsync(Recalculation2 recalculation)
    {
        var response = await _recalculationClient.SaveRecalculationAsync(new SaveRecalculationRequest { Recalculation = recalculation.ToDto() });
        // Returns the entity rebuilt from the reply, not the argument, so callers should work with
        // this result after saving.
        return response.Recalculation.ToEntity();
    }
}
