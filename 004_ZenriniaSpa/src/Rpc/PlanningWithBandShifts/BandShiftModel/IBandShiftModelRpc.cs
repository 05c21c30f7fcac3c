/*
 * Declares async calls that list band shift models per company, fetch or delete one by id, and
 * read or save a model's items.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;

namespace Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandShiftModel;

public interface IBandShiftModelRpc
{
    Task<BandShiftModel2> GetBandShiftModelAsync(long idBandShiftModel);

    Task<IEnumerable<BandShiftModel2>> GetBandShiftModelsAsync(long idCompany);

    Task<IEnumerable<BandShiftModelItem2>> GetBandShiftModelItemsAsync(long idBandShiftModel);

    Task<BandShiftModel2> SaveBandShiftModelAsync(BandShiftModel2 bandShiftModel);

    /// <summary>
    /// Items are saved apart from SaveBandShiftModelAsync, in a call keyed by model id.
    /// </summary>
    Task SaveBandShiftModelItemsAsync(long idBandShiftModel, IEnumerable<BandShiftModelItem2> modelItems);

    Task DeleteBandShiftModelAsync(long id);
}
