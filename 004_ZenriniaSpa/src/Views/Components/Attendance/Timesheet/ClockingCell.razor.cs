using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Rpc.Jobs.Data;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet;

/// <summary>
/// One clocking slot of a timesheet row. An empty slot (null Clocking) still renders a cell, so a
/// clocking can be added from it. Manual clockings, clockings with a causal and clockings with a
/// job take the colours of the company's graphic settings, in that order of precedence.
/// </summary>
public partial class ClockingCell : ComponentBase
{
    [CascadingParameter] public TimesheetCascadeData? CascadeData { get; set; }

    [Parameter] public Clocking2? Clocking { get; set; }

    [Parameter] public Dictionary<long, ClockingCausal2> ClockingCausals { get; set; } = new();

    [Parameter] public Dictionary<string, string> TerminalsLabels { get; set; } = new();

    [Parameter] public Dictionary<long, JobListItemData> JobItems { get; set; } = new();

    [Parameter] public Action<MouseEventArgs>? OnContextMenuRequested { get; set; }

    [Parameter] public Action<MouseEventArgs>? OnDoubleClicked { get; set; }

    private void HandleDoubleClick(MouseEventArgs e) => OnDoubleClicked?.Invoke(e);

    private void HandleContextMenu(MouseEventArgs e) => OnContextMenuRequested?.Invoke(e);

    private string? GetCausalCode()
    {
        if (Clocking is null || Clocking.IdClockingCausal <= 0) { return null; }
        return ClockingCausals.TryGetValue(Clocking.IdClockingCausal, out var causal) ? causal.Code : Clocking.CausalCode;
    }

    private string GetCssClass()
    {
        var css = "timesheet__clocking";
        if (Clocking is null) { return css + " timesheet__clocking--empty"; }
        if (Clocking.Source == ClockingSourceType2.Manual) { css += " timesheet__clocking--manual"; }
        return css;
    }

    private string? GetStyle()
    {
        if (Clocking is null || CascadeData is null) { return null; }
        var settings = CascadeData.GraphicSettings;
        string? color = null;
        if (Clocking.Source == ClockingSourceType2.Manual) { color = settings.ManualClockingColor; }
        else if (Clocking.IdClockingCausal > 0) { color = settings.ClockingWithCausalColor; }
        else if (Clocking.Data?.IdJob is > 0) { color = settings.ClockingWithJobColor; }
        return string.IsNullOrWhiteSpace(color) ? null : $"color: {color}";
    }

    /// <summary>
    /// Tooltip: causal description, terminal, job and the user who last changed a manual clocking.
    /// </summary>
    private string? GetTitle()
    {
        if (Clocking is null) { return null; }
        var parts = new List<string>();
        if (Clocking.IdClockingCausal > 0 && ClockingCausals.TryGetValue(Clocking.IdClockingCausal, out var causal))
        {
            parts.Add(causal.Description);
        }
        if (!string.IsNullOrEmpty(Clocking.TerminalId) && TerminalsLabels.TryGetValue(Clocking.TerminalId, out var terminal))
        {
            parts.Add(terminal);
        }
        if (Clocking.Data?.IdJob is long idJob && JobItems.TryGetValue(idJob, out var job))
        {
            parts.Add(job.Label);
        }
        if (CascadeData is not null)
        {
            var user = CascadeData.GetUserLabel(Clocking.IdUserUpdated > 0 ? Clocking.IdUserUpdated : Clocking.IdUserCreated);
            if (!string.IsNullOrEmpty(user)) { parts.Add(user); }
        }
        return parts.Count == 0 ? null : string.Join(" - ", parts);
    }
}
