/*
 * Renders one table row per band planning unit position: a label cell followed by seven weekday
 * cells (1 to 7), each backed by the item that the shared cascade data returns for that position
 * and day. The cascade data also holds the selected position and the shift band choices, and every
 * row reads both. An unselected row shows each day's shift band label as text and selects itself
 * when clicked. The selected row instead shows a combo box per day that writes the chosen band
 * straight into that day's item. Rendering either layout creates any missing day items through the
 * cascade data.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using System;
using System.Linq;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModels;

public class BandPlanningUnitPositionRow : ComponentBase
{
    [CascadingParameter] BandShiftModelsCascadeData? CascadeData { get; set; }
    [Parameter] public LongValueLabel? BandPlanningUnitPosition { get; set; }

    /// <summary>
    /// False when no position is selected, so a row whose own value is null never counts as
    /// selected.
    /// </summary>
    bool IsSelected => CascadeData.IdBandPlanningUnitPositionSelected.HasValue && CascadeData.IdBandPlanningUnitPositionSelected == this.BandPlanningUnitPosition?.Value;

    private void HandleRowClicked()
    {
        CascadeData.SelectIdBandPlanningUnitPositionRow(this.BandPlanningUnitPosition?.Value);
    }

    /// <summary>
    /// Returns null only when the row has no position value; otherwise the cascade data creates and
    /// registers a blank item if none exists yet.
    /// </summary>
    private BandShiftModelItem2? GetBandShiftModelItem(int weekDay)
    {
        long? idBandPlanningUnitPosition = BandPlanningUnitPosition?.Value;

        if (idBandPlanningUnitPosition is null) { return null; }

        return CascadeData.GetOrCreateBandShiftModelItem(weekDay, idBandPlanningUnitPosition.Value);
    }

    private string GetBandShiftModelDescription(int weekDay)
    {
        BandShiftModelItem2? bandShiftModelItem = GetBandShiftModelItem(weekDay);

        if (bandShiftModelItem is null) return string.Empty;

        // SingleOrDefault yields null when no shift band matches the item's band id, for example a
        // new blank item, and the cell then shows an empty string.
        LongValueLabel? shiftBand = CascadeData.ShiftBands.Where(o => o.Value == bandShiftModelItem.IdShiftBand).SingleOrDefault();

        if (shiftBand is null) return string.Empty;

        return shiftBand.Label;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The two layouts use separate sequence numbers (0 to 9 and 10 to 16), so the renderer's
        // diff treats them as different content.
        if (IsSelected)
        {
            builder.OpenElement(0, "tr");
            builder.AddAttribute(1, "class", "as-band-shift-models__table-tr-1 as-band-shift-models__table-tr-selected");
            builder.OpenElement(2, "td");
            builder.AddContent(3, BandPlanningUnitPosition?.Label);
            builder.CloseElement();
            for (int weekDay = 1; weekDay <= 7; weekDay++)
            {
                BandShiftModelItem2? bandShiftModelItem = GetBandShiftModelItem(weekDay);
                builder.OpenElement(4, "td");
                if (bandShiftModelItem is not null)
                {
                    builder.OpenComponent<AsComboBox<LongValueLabel, long>>(5);
                    builder.AddAttribute(6, "Data", CascadeData.ShiftBands);
                    builder.AddAttribute(7, "Filterable", true);
                    builder.AddAttribute(8, "Value", bandShiftModelItem.IdShiftBand);
                    // The callback changes the shared item in place and does not copy it, so
                    // HasChanges on the cascade data sees the edit against its snapshot.
                    builder.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<long>(this, value => bandShiftModelItem.IdShiftBand = value));
                    builder.CloseComponent();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            return;
        }

        builder.OpenElement(10, "tr");
        builder.AddAttribute(11, "class", "as-band-shift-models__table-tr-1");
        // Only unselected rows get a click handler, so clicking the row already being edited does
        // nothing.
        builder.AddAttribute(12, "onclick", new Action(HandleRowClicked));
        builder.OpenElement(13, "td");
        builder.AddContent(14, BandPlanningUnitPosition?.Label);
        builder.CloseElement();
        for (int weekDay = 1; weekDay <= 7; weekDay++)
        {
            builder.OpenElement(15, "td");
            builder.AddContent(16, GetBandShiftModelDescription(weekDay));
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
