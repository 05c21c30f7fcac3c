/*
 * Wraps the recalculation-formula gRPC client so callers deal in RecalculationFormula2 entities:
 * every method turns its arguments into a request, awaits a single call and converts the reply
 * with ToEntity or ToEntities from the RecalculationFormulas extensions. The client field, set in
 * the constructor, is the only state. Copy and Save read the reply message without a null guard,
 * unlike Get.
 */
using Gallerio.Zenrinia.DomainModel.Recalculations;

using Zenrinia.Grpc.Services.Recalculations.RecalculationFormula;
using Zenrinia.Grpc.Shared.Extensions.Model.RecalculationFormulas;

namespace Zenrinia.Spa.Rpc.Recalculations.RecalculationFormula;
public class RecalculationFormulaRpc : IRecalculationFormulaRpc
{
    private readonly RecalculationFormulaGrpcService.RecalculationFormulaGrpcServiceClient _recalculationClient;

    public RecalculationFormulaRpc(RecalculationFormulaGrpcService.RecalculationFormulaGrpcServiceClient recalculationClient)
    {
        _recalculationClient = recalculationClient;
    }

    public async Task<RecalculationFormula2> CopyRecalculationFormulaAsync(long idRecalculationFormula, string copyName)
    {
        var request = new CopyRecalculationFormulaRequest { CopyName = copyName, IdRecalculationFormulaToCopy = idRecalculationFormula };
        var response = await _recalculationClient.CopyRecalculationFormulaAsync(request);
        return response.RecalculationFormulaCreated.ToEntity();
    }

    public async Task DeleteRecalculationFormulaAsync(long id)
    {
        await _recalculationClient.DeleteRecalculationFormulaAsync(new DeleteRecalculationFormulaRequest { Id = id });
    }

    public async Task<IEnumerable<RecalculationFormula2>> GetRecalculationFormulasAsync(long idCompaniesGroup)
    {
        var response = await _recalculationClient.GetRecalculationFormulasAsync(new GetRecalculationFormulasRequest { IdCompaniesGroup = idCompaniesGroup });
        // The list is scoped by companies group; an empty reply passes through ToEntities with no
        // extra handling here.
        return response.RecalculationFormulas.ToEntities();
    }

    public async Task<RecalculationFormula2> GetRecalculationFormulaAsync(long id)
    {
        var response = await _recalculationClient.GetRecalculationFormulaAsync(new GetRecalculationFormulaRequest { Id = id });
        // Null comes back when the reply has no formula set, so callers must check before using
        // the result.
        return response.RecalculationFormula?.ToEntity();
    }

    public async Task<RecalculationFormula2> SaveRecalculationFormulaAsync(RecalculationFormula2 recalculation, bool reorderFormulas)
    {
        // reorderFormulas is sent as given; whatever reordering it triggers happens in the
        // service, within the same save call.
        var request = new SaveRecalculationFormulaRequest { RecalculationFormula = recalculation.ToDto(), ReorderFormulas = reorderFormulas };
        var response = await _recalculationClient.SaveRecalculationFormulaAsync(request);
        return response.RecalculationFormula.ToEntity();
    }
}
