/*
 * Blazor component that edits a shift band id with a Telerik combo box filled from the cascaded
 * shift band list. It exposes the value through the IdShiftBand and IdShiftBandChanged pair used
 * for two-way binding.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings
{
    public class ShiftBandEditCell : ComponentBase
    {
        [CascadingParameter] BandShiftsPlanningsCascadeData CascadeData { get; set; } = new BandShiftsPlanningsCascadeData();

        [Parameter] public long? IdShiftBand { get; set; }
        [Parameter] public EventCallback<long?> IdShiftBandChanged { get; set; }

        IEnumerable<Zenrinia.Commons.Collections.LongValueLabel> ShiftBands
        {
            // Falls back to an empty sequence when the cascaded list is null.
            get { return CascadeData.ShiftBands ?? Enumerable.Empty<Zenrinia.Commons.Collections.LongValueLabel>(); }
        }

        async void HandleIdShiftBandValueChanged(long? value)
        {
            // Raises IdShiftBandChanged only when the selection differs from the current value;
            // clearing the combo box passes null.
            if(IdShiftBand == value) 
            {
                return;
            }

            await IdShiftBandChanged.InvokeAsync(value);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TelerikComboBox<Zenrinia.Commons.Collections.LongValueLabel, long?>>(0);
            builder.AddAttribute(1, "Data", ShiftBands);
            builder.AddAttribute(2, "Filterable", false);
            builder.AddAttribute(3, "ClearButton", true);
            // Value comes from the parameter, so the shown selection follows whatever the parent
            // binds back into IdShiftBand.
            builder.AddAttribute(4, "Value", IdShiftBand);
            builder.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create<long?>(this, v => HandleIdShiftBandValueChanged(v)));
            builder.CloseComponent();
        }
    }
}
