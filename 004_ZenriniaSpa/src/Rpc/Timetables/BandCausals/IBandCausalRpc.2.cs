/*
 * Client-side contract for band causals: list them per companies group, fetch or delete one by id,
 * and save one, getting a BandCausal2 back.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Timetables;

namespace Zenrinia.Spa.Rpc.Timetables.BandCausals;

public interface IBandCausalRpc {
    Task<IEnumerable<BandCausal2>> GetBandCausalsAsync(long idCompaniesGroup);
    Task<BandCausal2> GetBandCausalAsync(long id);
    Task DeleteBandCausalAsync(long id);
    Task<BandCausal2> SaveBandCausalAsync(BandCausal2 bandCausal);
}
