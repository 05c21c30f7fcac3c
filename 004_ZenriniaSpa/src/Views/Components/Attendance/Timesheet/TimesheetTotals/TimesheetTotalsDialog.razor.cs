/*
 * Loads one employee's monthly totals together with the base voices and displays them by voice and
 * by week. Show fills the state and opens the dialog only when both loads succeed. The rendering
 * helpers then read Totals, choosing the full-weeks or partial-weeks list according to TotalsType.
 * They use the voices dictionary for labels and value formatting, falling back to the raw id and
 * to hours.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Dto.Attendance;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.Timesheet;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.TimesheetTotals;

/// <summary>
/// Monthly totals of one employee per voice and per week. FullWeeks counts the whole weeks that
/// touch the month; ExactMonth counts only the days of the month.
/// </summary>
public partial class TimesheetTotalsDialog : ComponentBase
{
    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
    [Inject] private ITimesheetRpc TimesheetRpc { get; set; } = null!;
    [Inject] private BaseVoicesSharedStateService BaseVoicesState { get; set; } = null!;
    [Inject] private ILogger<TimesheetTotalsDialog> Logger { get; set; } = null!;

    private bool IsVisible { get; set; }
    private int Year { get; set; }
    private int Month { get; set; }
    private TimesheetTotalsType TotalsType { get; set; } = TimesheetTotalsType.ExactMonth;
    private TimesheetMonthlyTotals Totals { get; set; } = new();
    private Dictionary<long, BaseVoice2> BaseVoices { get; set; } = new();

    /// <summary>
    /// The number of week columns. The totals carry only five week fields, so more date ranges are
    /// capped at 5, and having none still gives one column. Example: 6 ranges give 5 columns, 0
    /// ranges give 1.
    /// </summary>
    private int WeeksCount => Math.Clamp(Totals.WeeksStartEndDates.Count, 1, 5);

    /// <summary>
    /// The caller cannot await this; the dialog opens once the totals are loaded. A load failure
    /// shows an error toast and the dialog stays closed.
    /// </summary>
    public async void Show(long idEmployee, int year, int month)
    {
        Year = year;
        Month = month;
        // Every opening starts on the exact-month view, whatever was chosen the last time.
        TotalsType = TimesheetTotalsType.ExactMonth;
        AppCommons.ApplicationStateFacade.ShowSpinner();
        try
        {
            var voices = await BaseVoicesState.GetEntitiesAsync();
            // Duplicate voice ids keep their first entry instead of making ToDictionary throw.
            BaseVoices = voices.GroupBy(o => o.Id).ToDictionary(o => o.Key, o => o.First());
            Totals = await TimesheetRpc.GetTimesheetTotalsAsync(idEmployee, year, month);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Loading timesheet totals failed.");
            AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Error_OperationFailed, ToastMessageType.Error);
            // The finally block still hides the spinner on this early return, and IsVisible stays
            // false.
            return;
        }
        finally
        {
            AppCommons.ApplicationStateFacade.HideSpinner();
        }
        IsVisible = true;
        StateHasChanged();
    }

    private void SetTotalsType(TimesheetTotalsType totalsType)
    {
        TotalsType = totalsType;
        StateHasChanged();
    }

    private IEnumerable<TimesheetMonthlyVoiceTotals> GetVisibleTotals() =>
        TotalsType == TimesheetTotalsType.FullWeeks ? Totals.TotalsFullWeeks : Totals.TotalsPartialWeeks;

    /// <summary>
    /// The week index is zero-based: 0 maps to TotalWeek1 and 4 to TotalWeek5, and any other index
    /// yields 0.
    /// </summary>
    private static decimal GetWeekTotal(TimesheetMonthlyVoiceTotals totals, int week) => week switch
    {
        0 => totals.TotalWeek1,
        1 => totals.TotalWeek2,
        2 => totals.TotalWeek3,
        3 => totals.TotalWeek4,
        4 => totals.TotalWeek5,
        _ => 0m
    };

    private string GetWeekTitle(int week)
    {
        // A column with no date range gives an empty title, for example the single column shown
        // when the month has no week ranges.
        if (week >= Totals.WeeksStartEndDates.Count) { return string.Empty; }
        var (dateFrom, dateTo) = Totals.WeeksStartEndDates[week];
        // Both dates use the current culture's short date pattern.
        return $"{dateFrom:d} - {dateTo:d}";
    }

    private string GetVoiceLabel(long idBaseVoice) =>
        BaseVoices.TryGetValue(idBaseVoice, out var voice) ? voice.GetCodeAndDescription() : idBaseVoice.ToString();

    private string FormatValue(long idBaseVoice, decimal value) =>
        BaseVoices.TryGetValue(idBaseVoice, out var voice) ? voice.FormatValue(value) : BaseVoice2.FormatValue(VoiceUnitType2.AsHours, value);

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }
}
