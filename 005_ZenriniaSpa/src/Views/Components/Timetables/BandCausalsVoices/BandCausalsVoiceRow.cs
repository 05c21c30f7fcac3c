/*
 * One grid row pairs a daily band causal with a daily total-time band causal, keeping each one's
 * id and name.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;

namespace Zenrinia.Spa.Views.Components.Timetables.BandCausalsVoices;

public class BandCausalsVoiceRow
{
    public BandCausalsVoiceRow(BandCausal2 dailyBandCausal, BandCausal2 dailyTimeBandCausal)
    {
        IdDailyBandCausal = dailyBandCausal.Id;
        DailyBandCausalName = dailyBandCausal.Name;
        IdDailyTimeBandCausal = dailyTimeBandCausal.Id;
        DailyTimeBandCausalName = dailyTimeBandCausal.Name;
    }
    public long IdDailyBandCausal { get; }
    public string DailyBandCausalName { get; }
    public long IdDailyTimeBandCausal { get; }
    public string DailyTimeBandCausalName { get; }
    /// <summary>
    /// Unlike the other fields, this id is settable after construction.
    /// </summary>
    public long IdBaseVoice { get; set; }
}
