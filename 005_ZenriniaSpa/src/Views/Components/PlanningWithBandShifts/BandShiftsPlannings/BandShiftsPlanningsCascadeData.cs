/*
 * Holds the state shared by the band-shift planning views: the date period, the shift bands,
 * lookups keyed by Id, and the selected employee group. An optional callback is invoked whenever
 * the selection changes or a caller reports changed data. The parameterless constructor starts
 * with empty collections and no callback.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Planning;

using Gallerio.Zenrinia.Model;

using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings;

class BandShiftsPlanningsCascadeData {
    private readonly Action? _dataChangedCallback;

    public PlanningData PlanningData { get; } = new();
    public DateTime StartPeriod { get; set; } = UtilDateTime.GetStartOfMonth(UtilDateTime.Today);
    public DateTime EndPeriod { get; set; } = UtilDateTime.GetEndOfMonth(UtilDateTime.Today);
    /// <summary>
    /// Counts both ends of the period. For example, a start on the 1st and an end on the 31st
    /// differ by 30 whole days, so the count is 30 + 1 = 31.
    /// </summary>
    public int DaysCount => EndPeriod.Subtract(StartPeriod).Days + 1;

    public IEnumerable<LongValueLabel> ShiftBands { get; init; }
    public Dictionary<long, BaseVoice2> BaseVoices { get; set; }
    public Dictionary<long, PlanningUnit2> PlanningUnits { get; set; }
    public long? IdEmployeeGroupSelected { get; private set; }

    public BandShiftsPlanningsCascadeData() {
        ShiftBands = Enumerable.Empty<LongValueLabel>();
        BaseVoices = new Dictionary<long, BaseVoice2>();
        PlanningUnits = new Dictionary<long, PlanningUnit2>();
    }

    public BandShiftsPlanningsCascadeData(IEnumerable<LongValueLabel> shiftBands, IEnumerable<BaseVoice2> baseVoices, IEnumerable<PlanningUnit2> planningUnits, Action? dataChangedCallback) {
        // ToDictionary throws if two items share an Id, so each input sequence must have unique
        // Ids.
        BaseVoices = baseVoices.ToDictionary(o => o.Id);
        ShiftBands = shiftBands;
        PlanningUnits = planningUnits.ToDictionary(o => o.Id);

        _dataChangedCallback = dataChangedCallback;
    }

    /// <summary>
    /// The callback fires even when the same id is selected again. Passing null clears the
    /// selection.
    /// </summary>
    public void SelectIdEmployeeRow(long? idEmployee) {
        IdEmployeeGroupSelected = idEmployee;
        _dataChangedCallback?.Invoke();
    }

    public void NotifyDataChanged() {
        _dataChangedCallback?.Invoke();
    }
}
