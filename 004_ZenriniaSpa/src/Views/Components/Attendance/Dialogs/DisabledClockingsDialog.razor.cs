/*
 * Runs a dialog that lists disabled clockings and switches the chosen ones back to valid. Show
 * turns the given clockings into rows ordered by source time, looks up causal descriptions and job
 * names in the supplied dictionaries, and resets the changed flag. Restoring saves each selected
 * clocking through the RPC service inside the application state facade's RunWaitAndCatchAsync and
 * removes its row. When no rows remain, the dialog closes itself with true. Closing by hand
 * reports whether anything was restored during this opening.
 */
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.Rpc.Attendance.Clocking;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Window;
using Clocking = Gallerio.Zenrinia.DomainModel.Attendance.Clocking2;
using ClockingCausal = Gallerio.Zenrinia.DomainModel.Attendance.ClockingCausal2;
using ClockingDirectionType = Gallerio.Zenrinia.DomainModel.Attendance.ClockingDirectionType2;
using Job = Gallerio.Zenrinia.DomainModel.Jobs.Job2;

namespace Zenrinia.Spa.Views.Components.Attendance.Dialogs;

#pragma warning disable CS1591 // Falta el comentario XML

/// <summary>
/// Dialog that lists disabled clockings and restores the selected ones.
/// </summary>
public partial class DisabledClockingsDialog : ComponentBase
{
    /// <summary>
    /// One table row: display strings plus the clocking it came from, which is the object changed
    /// and saved on restore.
    /// </summary>
    private class ClockingRowData
    {
        public bool Selected { get; set; }
        public long Id { get; set; }
        public ClockingDirectionType Direction { get; set; }
        public Clocking SourceClocking { get; set; } = new();
        public string Time { get; set; } = string.Empty;
        public string Causal { get; set; } = string.Empty;
        public string Job { get; set; } = string.Empty;
    }

    #region Members

    private Func<bool, Task>? _closeCallback;
    /// <summary>
    /// Set once any clocking is saved. It becomes the close result, so the caller learns whether
    /// anything was restored.
    /// </summary>
    private bool                           _dataChanged = false;

    #endregion

    #region Services

    [Inject]
    private ILogger<DisabledClockingsDialog> Logger         { get; set; } = null!;
    [Inject]
    private IAppCommonsService               AppCommons     { get; set; } = null!;
    [Inject]
    private IdProviderService                IdProvider     { get; set; } = null!;
    [Inject]
    private IClockingRpc                     ClockingRpc    { get; set; } = null!;

    #endregion

    #region State

    private bool IsVisible { get; set; }
    /// <summary>
    /// Show assigns a List here so that rows can be removed. The initial empty array is fixed-size.
    /// </summary>
    private ICollection<ClockingRowData> DisabledClockings { get; set; } = Array.Empty<ClockingRowData>();

    #endregion

    #region Handlers

    private async Task CloseDialog()
    {
        await CloseAndNotifyAsync(_dataChanged);
    }

    private async Task RestoredSelectedClockingButtonClicked()
    {
        // A snapshot array, so removing rows from DisabledClockings inside the loop does not
        // disturb the iteration.
        var selectedClockings = DisabledClockings
            .Where(o => o.Selected)
            .ToArray();

        if (!selectedClockings.Any()) return;

        await AppCommons.ApplicationStateFacade
            .RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                // Clockings are saved and removed one at a time. If a save throws, the ones before
                // it are already saved and removed, and _dataChanged records that.
                foreach (var clocking in selectedClockings)
                {
                    clocking.SourceClocking.State = ClockingState2.Valid;
                    await ClockingRpc.SaveClockingAsync(clocking.SourceClocking);
                    DisabledClockings.Remove(clocking);
                    _dataChanged = true;
                }
            });

        // Re-renders so restored rows disappear even when others remain.
        StateHasChanged();

        // Once the last row is restored, the dialog closes on its own and reports true.
        if(!DisabledClockings.Any())
        {
            await CloseAndNotifyAsync(true);
        }
    }

    #endregion

    #region Assets

    private async Task CloseAndNotifyAsync(bool result)
    {
        Hide();

        if (_closeCallback != null)
        {
            await _closeCallback.Invoke(result);
        }
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    #endregion

    #region Interface

    /// <summary>
    /// Shows the Dialog with the specified options.
    /// </summary>
    /// <param name="disabledClockings">The disabled clockings.</param>
    /// <param name="clockingCausals">The related clocking causals.</param>
    /// <param name="jobs">The related jobs.</param>
    /// <param name="closeCallback">Called when the dialog is closed.</param>
    public void Show(IEnumerable<Clocking> disabledClockings, Dictionary<long, ClockingCausal> clockingCausals, Dictionary<long, Job> jobs, Func<bool, Task>? closeCallback = null)
    {
        Logger.LogInformation("Showing Disabled clockings dialog.");

        _closeCallback = closeCallback;
        // Reset on each opening, so the close result counts only restores made this time.
        _dataChanged = false;

        List<ClockingRowData> tempClockings = new();
        foreach (var clocking in disabledClockings.OrderBy(o => o.SourceDateTimeClocking))
        {
            var causal = string.Empty;

            // An unknown causal id leaves the column empty instead of failing.
            if (clockingCausals.TryGetValue(clocking.IdClockingCausal, out var clockingCausal))
            {
                causal = clockingCausal.GetDescriptionWithCode();
            }

            var job = string.Empty;

            // A clocking without Data looks up key 0. When no job has that key, the column stays
            // empty.
            if (jobs.TryGetValue(clocking.Data?.IdJob ?? 0, out var clockingJob))
            {
                job = clockingJob.Name;
            }

            tempClockings.Add(
                new ClockingRowData
                {
                    Time = clocking.SourceDateTimeClocking.ToShortTimeString(),
                    Direction = clocking.SourceDirection,
                    SourceClocking = clocking,
                    Causal = causal,
                    Job = job,
                    Id = clocking.Id,
                }
            );
        }

        // Replaces the rows from any previous opening in a single assignment.
        DisabledClockings = tempClockings;
        IsVisible = true;
        StateHasChanged();
    }

    #endregion
}
