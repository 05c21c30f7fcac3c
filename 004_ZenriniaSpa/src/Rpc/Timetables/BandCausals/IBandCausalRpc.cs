/*
 * Contract for band causal access. It lists band causals by companies group, reads, deletes and
 * saves them. Both reads may return null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Commons.Rpc;

namespace Zenrinia.Spa.Rpc.Timetables.BandCausals {
    public interface IBandCausalRpc :IGrpcService {
        Task<IEnumerable<BandCausal2>?> GetBandCausalsAsync(long idCompaniesGroup);
        Task<BandCausal2?> GetBandCausalAsync(long id);
        Task DeleteBandCausalAsync(long id);

        Task<BandCausal2> SaveBandCausalAsync(BandCausal2 bandCausal);
    }
}
