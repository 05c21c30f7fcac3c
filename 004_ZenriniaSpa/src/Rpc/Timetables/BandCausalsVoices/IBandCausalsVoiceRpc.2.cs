/*
 * Client-side contract for BandCausalsVoice2 records: list those of a companies group, fetch or
 * delete one by id, and save one, getting a BandCausalsVoice2 back.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Timetables.BandCausalsVoices;

public interface IBandCausalsVoiceRpc {
    Task<IEnumerable<BandCausalsVoice2>> GetBandCausalsVoicesAsync(long idCompaniesGroup);
    Task<BandCausalsVoice2> GetBandCausalsVoiceAsync(long id);
    Task DeleteBandCausalsVoiceAsync(long id);
    Task<BandCausalsVoice2> SaveBandCausalsVoiceAsync(BandCausalsVoice2 bandCausalsVoice);
}
