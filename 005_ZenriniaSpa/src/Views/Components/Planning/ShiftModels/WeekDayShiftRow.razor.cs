/*
 * Renders one table row for a weekday and shift number, with one cell per planning unit position
 * from the cascaded ShiftModelsCascadeData. When its key matches the cascade's selected key, the
 * row shows from/to time pickers bound directly to each item. Otherwise it shows a read-only time
 * range per cell, styles empty or inverted intervals with error-text and adds an info icon for
 * items with restriction flags. In that form it also selects itself on click and forwards
 * right-clicks to the cascade's context-menu handler.
 */
namespace Zenrinia.Spa.Views.Components.Planning.ShiftModels;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Util;
using System;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.Controls;


public class WeekDayShiftRow : Microsoft.AspNetCore.Components.ComponentBase
{
    /// <summary>
    /// Display data for a read-only cell: its label, whether it gets the error style, and its item,
    /// which is null when there is none and is handed to the context-menu handler.
    /// </summary>
    private record ShiftModelInfo(string Label, bool IsInvertedInterval, ShiftModelItem2? ShiftModelItem)
    {
        /// <summary>
        /// True when the item has any of the three restriction flags; a null item counts as having
        /// none.
        /// </summary>
        public bool HasExtraProperties
        {
            get
            {
                return (ShiftModelItem?.RestrictToBeforeHolidays ?? false) ||
                       (ShiftModelItem?.RestrictToHolidays ?? false) ||
                       (ShiftModelItem?.RestrictToWorkingDays ?? false);
            }
        }
    }



    [Microsoft.AspNetCore.Components.CascadingParameter]
    private ShiftModelsCascadeData CascadeData { get; set; } = null!;



    [Microsoft.AspNetCore.Components.Parameter]
    public WeekDayShiftKey WeekDayShift { get; set; } = null!;


    /// <summary>
    /// Decides which of the two row forms BuildRenderTree emits; the selection itself is held in
    /// the cascade data.
    /// </summary>
    private bool IsSelected => CascadeData.WeekDaySelected == WeekDayShift;




    private void HandleRowClicked()
    {
        CascadeData.SelectWeekDayShift(WeekDayShift);
    }

    private void HandleOnCellContextMenu(MouseEventArgs args, ShiftModelInfo? shiftModelInfo)
    {
        CascadeData.CellContextMenuRequested?.Invoke(args, shiftModelInfo?.ShiftModelItem);
    }



    /// <summary>
    /// A missing item or a 00:00 - 00:00 item gives an empty label that is still flagged as
    /// inverted. Otherwise the label shows both times of day, and the flag is set when the start is
    /// not before the end: 22:00 - 06:00 and 08:00 - 08:00 are flagged, but 08:00 - 16:00 is not.
    /// </summary>
    private ShiftModelInfo GetShiftModelInfo(long idPlanningUnitPosition)
    {
        ShiftModelItem2? shiftModelItem = this.GetShiftModelItem(idPlanningUnitPosition);
        if (shiftModelItem == null)
        {
            return new ShiftModelInfo(string.Empty, true, null);
        }

        TimeSpan fromDate = shiftModelItem.FromTime.TimeOfDay;
        TimeSpan toDate = shiftModelItem.ToTime.TimeOfDay;

        if (fromDate == TimeSpan.Zero && toDate == TimeSpan.Zero)
        {
            return new ShiftModelInfo(string.Empty, true, shiftModelItem);
        }

        return new ShiftModelInfo($"{fromDate:hh\\:mm} - {toDate:hh\\:mm}", fromDate >= toDate, shiftModelItem);
    }

    private ShiftModelItem2? GetShiftModelItem(long idPlanningUnitPosition)
    {
        // Missing key parts fall back to weekday 1 and shift 1; the cascade may return null, which
        // leaves the cell empty.
        return CascadeData.GetOrCreateShiftModelItem(this.WeekDayShift?.WeekDay ?? 1, this.WeekDayShift?.ShiftNumber ?? 1, idPlanningUnitPosition);
    }

    private string GetWeekDayLabel()
    {
        // WeekDay is 1-based while WeekDaysByIndex is 0-based, so weekday 3 reads index 2.
        return CascadeData.WeekDaysByIndex[(this.WeekDayShift?.WeekDay ?? 1) - 1].ToUpperFirst();
    }


    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (IsSelected)
        {
            builder.OpenElement(0, "tr");
            builder.AddAttribute(1, "class", "as-shift-models__table-tr-1 as-shift-models__table-tr-selected as-shift-models__table-tr-shift-" + WeekDayShift.ShiftNumber.ToString());
            builder.OpenElement(2, "td");
            builder.AddContent(3, GetWeekDayLabel());
            builder.CloseElement();
            builder.OpenElement(5, "td");
            builder.AddContent(6, WeekDayShift?.ShiftNumber);
            builder.CloseElement();
            foreach (LongValueLabel position in CascadeData.PlanningUnitPositions)
            {
                // Picker edits go straight into the item's FromTime and ToTime. This form has no
                // click handler, so clicking the selected row does nothing.
                ShiftModelItem2? item = GetShiftModelItem(position.Value.Value);
                builder.OpenElement(7, "td");
                if (item != null)
                {
                    builder.OpenComponent<AsTimePicker<DateTime>>(8);
                    builder.AddAttribute(9, "Width", "80px");
                    builder.AddAttribute(10, "Value", item.FromTime);
                    builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => item.FromTime = value));
                    builder.CloseComponent();
                    builder.AddMarkupContent(13, "<span>-</span>");
                    builder.OpenComponent<AsTimePicker<DateTime>>(14);
                    builder.AddAttribute(15, "Width", "80px");
                    builder.AddAttribute(16, "Value", item.ToTime);
                    builder.AddAttribute(17, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => item.ToTime = value));
                    builder.CloseComponent();
                }
                builder.CloseElement();
            }
            // Both forms end with one empty cell, so each row has two leading cells, one cell per
            // position and one trailing cell.
            builder.AddMarkupContent(18, "<td>&nbsp;</td>");
            builder.CloseElement();
            return;
        }

        builder.OpenElement(19, "tr");
        builder.AddAttribute(20, "class", "as-shift-models__table-tr-1 as-shift-models__table-tr-shift-" + WeekDayShift.ShiftNumber.ToString());
        builder.AddAttribute(21, "onclick", new Action(HandleRowClicked));
        builder.OpenElement(22, "td");
        builder.AddContent(23, GetWeekDayLabel());
        builder.CloseElement();
        builder.OpenElement(25, "td");
        builder.AddContent(26, WeekDayShift?.ShiftNumber);
        builder.CloseElement();
        foreach (LongValueLabel position in CascadeData.PlanningUnitPositions)
        {
            ShiftModelInfo shiftInfo = GetShiftModelInfo(position.Value.Value);
            builder.OpenElement(27, "td");
            builder.AddAttribute(28, "class", shiftInfo.IsInvertedInterval ? "error-text" : null);
            // Each iteration captures its own ShiftModelInfo, so a right-click reports that cell's
            // item. Preventing the default action keeps the browser's own menu from opening.
            builder.AddAttribute(29, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, args => HandleOnCellContextMenu(args, shiftInfo)));
            builder.AddEventPreventDefaultAttribute(30, "oncontextmenu", true);
            builder.AddContent(31, shiftInfo.Label);
            if (shiftInfo.HasExtraProperties)
            {
                builder.AddMarkupContent(32, "<span>&nbsp;</span>");
                builder.OpenElement(33, "i");
                builder.AddAttribute(34, "class", "fas fa-info-circle");
                builder.AddAttribute(35, "title", AppStrings.Commons_CustomProperties);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.AddMarkupContent(36, "<td>&nbsp;</td>");
        builder.CloseElement();
    }
}
