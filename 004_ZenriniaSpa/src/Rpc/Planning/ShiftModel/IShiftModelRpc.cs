/*
 * Declares async calls that list shift models by company, fetch or delete one by id, and save
 * models and their items.
 */
using Gallerio.Zenrinia.DomainModel.Planning;

namespace Zenrinia.Spa.Rpc.Planning.ShiftModel;

public interface IShiftModelRpc
{
    Task<ShiftModel2> GetShiftModelAsync(long idShiftModel);

    Task<IEnumerable<ShiftModel2>> GetShiftModelsAsync(long idCompany);

    Task<IEnumerable<ShiftModelItem2>> GetShiftModelItemsAsync(long idShiftModel);

    Task<ShiftModel2> SaveShiftModelAsync(ShiftModel2 shiftModel);

    /// <summary>
    /// Items are saved apart from SaveShiftModelAsync, in a call keyed by model id.
    /// </summary>
    Task SaveShiftModelItemsAsync(long idShiftModel, IEnumerable<ShiftModelItem2> modelItems);

    Task DeleteShiftModelAsync(long id);
}
