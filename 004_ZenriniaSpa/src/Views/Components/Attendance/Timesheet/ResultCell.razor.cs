using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet;

/// <summary>
/// One result slot of a timesheet row: voice code and value, formatted by the voice's unit type.
/// An empty slot (null Result) still renders a cell, so a result can be added from it.
/// </summary>
public partial class ResultCell : ComponentBase
{
    [CascadingParameter] public TimesheetCascadeData? CascadeData { get; set; }

    [Parameter] public CurrentResult2? Result { get; set; }

    [Parameter] public Dictionary<long, BaseVoice2> BaseVoices { get; set; } = new();

    [Parameter] public Action<MouseEventArgs>? OnContextMenuRequested { get; set; }

    [Parameter] public Action<MouseEventArgs>? OnDoubleClicked { get; set; }

    private void HandleDoubleClick(MouseEventArgs e) => OnDoubleClicked?.Invoke(e);

    private void HandleContextMenu(MouseEventArgs e) => OnContextMenuRequested?.Invoke(e);

    private BaseVoice2? GetVoice() =>
        Result is not null && BaseVoices is not null && BaseVoices.TryGetValue(Result.IdVoice, out var voice) ? voice : null;

    private string GetVoiceCode() => GetVoice()?.Code ?? "...";

    private string GetValueText()
    {
        if (Result is null) { return string.Empty; }
        var voice = GetVoice();
        return voice is null ? BaseVoice2.FormatValue(VoiceUnitType2.AsHours, Result.ResultValue) : voice.FormatValue(Result.ResultValue);
    }

    private string? GetTitle() => GetVoice()?.Description;

    private string GetCssClass() => Result is null ? "timesheet__result timesheet__result--empty" : "timesheet__result";
}
