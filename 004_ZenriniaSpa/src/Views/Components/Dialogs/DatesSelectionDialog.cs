/*
 * Keeps a working list of days while the dialog is open and hands a result to the caller when it
 * closes. Show normalises the caller's days into _dates. The picker only stores a candidate in
 * _pickedDate, and the Add button moves it into the list. Every exit, whether Ok, Cancel or the
 * window's close icon, goes through Close, which hides the dialog and invokes the callback once.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.Dialogs;

/// <summary>
/// Modal for picking a set of days: a day is picked and added to the list, and any listed day can
/// be removed. Ok passes the listed days, in date order, to the callback; Cancel passes the
/// days the dialog was opened with.
/// </summary>
public sealed class DatesSelectionDialog : ComponentBase
{
    private readonly List<DateTime> _dates = new();
    /// <summary>
    /// A copy of the caller's days exactly as given, times included, returned untouched on Cancel.
    /// </summary>
    private List<DateTime> _initialDates = new();
    private Action<DialogResult, IEnumerable<DateTime>>? _closeCallback;
    /// <summary>
    /// The day shown in the picker, which enters the list only through the Add button. Show clears
    /// it on every opening.
    /// </summary>
    private DateTime? _pickedDate;

    private bool IsVisible { get; set; }

    public void Show(List<DateTime> selectedDates, Action<DialogResult, IEnumerable<DateTime>>? closeCallback)
    {
        _initialDates = selectedDates.ToList();
        _dates.Clear();
        // Times are dropped, duplicates merged and the result sorted. Example: three values, two
        // of them on the same day at different hours, become two sorted day entries.
        _dates.AddRange(selectedDates.Select(o => o.Date).Distinct().OrderBy(o => o));
        _closeCallback = closeCallback;
        _pickedDate = null;

        IsVisible = true;
        StateHasChanged();
    }

    private void AddPickedDate()
    {
        // Does nothing when no day is picked or when that day is already listed. The check
        // compares dates only, so a different time on the same day is still a duplicate.
        if (_pickedDate is not { } date || _dates.Contains(date.Date))
            return;

        _dates.Add(date.Date);
        // Sorting after each addition keeps the list, and therefore the Ok result, in date order.
        _dates.Sort();
    }

    private void Close(DialogResult result)
    {
        IsVisible = false;
        // Ok hands over an array copy, so later changes to _dates never reach the caller. Cancel
        // returns the copy taken when the dialog opened.
        _closeCallback?.Invoke(result, result == DialogResult.Ok ? _dates.ToArray() : _initialDates);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!IsVisible)
            return;

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "dates-selection-dialog");
        builder.AddAttribute(3, "IsVisible", IsVisible);
        builder.AddAttribute(4, "ShowClose", true);
        // The window's close icon counts as Cancel.
        builder.AddAttribute(5, "OnClosing", () => Close(DialogResult.Cancel));
        builder.AddAttribute(6, "Title", new RenderFragment(titleBuilder => titleBuilder.AddContent(7, AppStrings.Commons_Select)));
        builder.AddAttribute(8, "Content", new RenderFragment(contentBuilder =>
        {
            contentBuilder.OpenElement(9, "div");
            contentBuilder.AddAttribute(10, "class", "dates-selection-dialog__picker");
            contentBuilder.OpenComponent<AsDatePicker<DateTime?>>(11);
            contentBuilder.AddAttribute(12, "Label", AppStrings.Commons_Date);
            contentBuilder.AddAttribute(13, "Value", _pickedDate);
            // Only stores the picked value; the list changes when Add is clicked.
            contentBuilder.AddAttribute(14, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => _pickedDate = value));
            contentBuilder.CloseComponent();
            contentBuilder.OpenComponent<AsButton>(15);
            contentBuilder.AddAttribute(16, "IconClass", "fas fa-plus");
            contentBuilder.AddAttribute(17, "Title", AppStrings.Commons_Add);
            contentBuilder.AddAttribute(18, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, AddPickedDate));
            contentBuilder.CloseComponent();
            contentBuilder.CloseElement();

            contentBuilder.OpenElement(19, "ul");
            contentBuilder.AddAttribute(20, "class", "dates-selection-dialog__dates");
            foreach (var date in _dates)
            {
                contentBuilder.OpenElement(21, "li");
                // Keyed by the day, which is unique in the list, so removing a day does not shift
                // the remaining rows' buttons.
                contentBuilder.SetKey(date);
                contentBuilder.AddContent(22, date.ToShortDateString());
                contentBuilder.OpenComponent<AsButton>(23);
                contentBuilder.AddAttribute(24, "IconClass", "fas fa-times");
                contentBuilder.AddAttribute(25, "Title", AppStrings.Commons_Remove);
                // Removes the day this row was rendered for. The click is an event of this dialog,
                // so the list re-renders without it.
                contentBuilder.AddAttribute(26, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _dates.Remove(date)));
                contentBuilder.CloseComponent();
                contentBuilder.CloseElement();
            }
            contentBuilder.CloseElement();

            contentBuilder.OpenComponent<DefaultWindowButtons>(27);
            contentBuilder.AddAttribute(28, "OnClickOk", EventCallback.Factory.Create(this, () => Close(DialogResult.Ok)));
            contentBuilder.AddAttribute(29, "OnClickCancel", EventCallback.Factory.Create(this, () => Close(DialogResult.Cancel)));
            contentBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
