/*
 * Contract for band causals voice access. It lists voices per companies group, reads one by id,
 * deletes and saves. The read results are nullable, and a missing voice comes back as null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Commons.Rpc;

namespace Zenrinia.Spa.Rpc.Timetables.BandCausalsVoices {
    public interface IBandCausalsVoiceRpc : IGrpcService {
        Task<IEnumerable<BandCausalsVoice2>?> GetBandCausalsVoicesAsync(long idCompaniesGroup);
        Task<BandCausalsVoice2?> GetBandCausalsVoiceAsync(long id);
        Task DeleteBandCausalsVoiceAsync(long id);

        Task<BandCausalsVoice2> SaveBandCausalsVoiceAsync(BandCausalsVoice2 bandCausalsVoice);
    }
}
