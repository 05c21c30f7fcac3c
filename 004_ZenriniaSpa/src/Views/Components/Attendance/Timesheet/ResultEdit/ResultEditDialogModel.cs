using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.ResultEdit;

/// <summary>
/// Edits a copy of the result passed in, so a cancelled dialog leaves the original untouched.
/// ResultValue holds minutes for AsHours voices, days for AsDays voices and a number for Numeric
/// voices; the three ResultValueAs* views read the same value for the validator.
/// </summary>
public class ResultEditDialogModel
{
    private readonly Dictionary<long, BaseVoice2> _baseVoicesById;

    public ResultEditDialogModel() : this(new CurrentResult2(), Enumerable.Empty<BaseVoice2>())
    {
    }

    public ResultEditDialogModel(CurrentResult2 result, IEnumerable<BaseVoice2> baseVoices)
    {
        Result = UtilReflection.ShallowCopy(result);
        var voices = baseVoices.ToArray();
        _baseVoicesById = voices.GroupBy(o => o.Id).ToDictionary(o => o.Key, o => o.First());
        BaseVoices = voices.ToValueLabels();
        // A zero value on an existing result can only have been saved by forcing it.
        ForceZeroResult = result.Id > 0 && result.ResultValue == decimal.Zero;
    }

    /// <summary>
    /// The edited copy, returned to the caller when the dialog is confirmed.
    /// </summary>
    public CurrentResult2 Result { get; }

    public IEnumerable<LongValueLabel> BaseVoices { get; }

    /// <summary>
    /// Null (and 0) mean no voice chosen yet.
    /// </summary>
    public long? IdVoice
    {
        get => Result.IdVoice > 0 ? Result.IdVoice : null;
        set => Result.IdVoice = value ?? 0;
    }

    public BaseVoice2? SelectedVoice => _baseVoicesById.TryGetValue(Result.IdVoice, out var voice) ? voice : null;

    /// <summary>
    /// Without a chosen voice the value is edited as time.
    /// </summary>
    public VoiceUnitType2 SelectedVoiceType => SelectedVoice?.ComputingType ?? VoiceUnitType2.AsHours;

    public decimal ResultValue
    {
        get => Result.ResultValue;
        set => Result.ResultValue = value;
    }

    public int ResultValueAsTimeMinutes => (int)Result.ResultValue;

    public decimal ResultValueAsDays => Result.ResultValue;

    public decimal ResultValueAsNumber => Result.ResultValue;

    public bool ForceZeroResult { get; set; }
}
