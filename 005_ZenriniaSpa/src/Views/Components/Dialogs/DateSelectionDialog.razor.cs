/*
 * Show fills the dialog and opens it. Ok accepts only a date within the effective range, while
 * Cancel always closes. Both go through CloseAndNotify, which hides the dialog and calls the
 * stored callback once.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Dialogs;

/// <summary>
/// Asks for one date between an optional minimum and maximum. With the backdate check box shown
/// and ticked, the minimum no longer applies. The callback gets Ok and the date, or Cancel and null.
/// </summary>
public partial class DateSelectionDialog : ComponentBase
{
    private Action<DialogResult, DateTime?>? _closedCallback;

    private bool IsVisible { get; set; }

    private DateTime? SelectedDate { get; set; }

    private DateTime? MinDate { get; set; }

    private DateTime? MaxDate { get; set; }

    private string DateLabel { get; set; } = string.Empty;

    private bool ShowBackdateCheckBox { get; set; }

    private bool AllowBackdate { get; set; }

    /// <summary>
    /// Ticking backdate, or having no minimum, lowers the bound to UtilDateTime.ZeroDateTime. A
    /// date two days before the minimum is rejected until the box is ticked.
    /// </summary>
    private DateTime EffectiveMinDate => AllowBackdate || !MinDate.HasValue ? UtilDateTime.ZeroDateTime : MinDate.Value;

    /// <summary>
    /// Without a maximum, a fixed far-future bound applies.
    /// </summary>
    private DateTime EffectiveMaxDate => MaxDate ?? new DateTime(2099, 12, 31);

    private bool IsSelectedDateValid =>
        SelectedDate.HasValue && SelectedDate.Value >= EffectiveMinDate && SelectedDate.Value <= EffectiveMaxDate;

    public void Show(DateTime? date, DateTime? minDate, DateTime? maxDate, string label, bool showBackdateCheckBox,
        Action<DialogResult, DateTime?> closedCallback)
    {
        SelectedDate = date;
        MinDate = minDate;
        MaxDate = maxDate;
        DateLabel = label;
        ShowBackdateCheckBox = showBackdateCheckBox;
        // Reset on every Show, so a tick from an earlier opening never carries over.
        AllowBackdate = false;
        _closedCallback = closedCallback;

        IsVisible = true;
        StateHasChanged();
    }

    private void HandleOkClicked()
    {
        if (!IsSelectedDateValid)
            return;

        CloseAndNotify(DialogResult.Ok, SelectedDate);
    }

    private void HandleCancelClicked()
    {
        CloseAndNotify(DialogResult.Cancel, null);
    }

    private void CloseAndNotify(DialogResult result, DateTime? date)
    {
        IsVisible = false;
        StateHasChanged();

        var callback = _closedCallback;
        // Cleared before the call, so a callback that reopens the dialog keeps its new callback,
        // and a second close calls nothing.
        _closedCallback = null;
        callback?.Invoke(result, date);
    }
}
