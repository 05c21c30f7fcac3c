/*
 * Renders a label and two integer boxes that edit the BackwardLimit time span as whole days
 * (0–365) and hours (0–23), supporting two-way binding through BackwardLimitChanged. Each box
 * writes through its own property, which rebuilds the span from the edited part plus the other
 * current part and then notifies the parent.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.Companies.CompanySettings;

public class EmployeeRequestAcceptanceIntervalComponent : ComponentBase
{
    [Parameter]
    public TimeSpan BackwardLimit { get; set; }

    [Parameter]
    public EventCallback<TimeSpan> BackwardLimitChanged { get; set; }

    int BackwardLimitDays
    {
        get
        {
            return BackwardLimit.Days;
        }
        set
        {
            // Keeps the current hours and drops minutes and seconds; for example 2 days 5 hours 30
            // minutes with days set to 3 becomes 3 days 5 hours. The callback is not awaited.
            BackwardLimit = new TimeSpan(value, BackwardLimit.Hours, 0, 0);
            BackwardLimitChanged.InvokeAsync(BackwardLimit);
        }
    }
    
    public int BackwardLimitHours
    {
        get
        {
            return BackwardLimit.Hours;
        }
        set
        {
            // Hours above 23 would be carried into Days by the TimeSpan constructor, which the
            // box's Max of 23 keeps from happening.
            BackwardLimit = new TimeSpan(BackwardLimit.Days, value, 0, 0);
            BackwardLimitChanged.InvokeAsync(BackwardLimit);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "employee-request-acceptance-interval-component");

        builder.OpenElement(2, "label");
        builder.AddContent(3, MainStrings.EmployeeRequestAcceptanceIntervalComponent_Label);
        builder.CloseElement();

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "employee-request-acceptance-interval-component__backward-limit");

        // Sequence numbers are fixed constants so the renderer can match elements and components
        // between renders.
        builder.OpenComponent<AsNumericTextBox<int>>(6);
        builder.AddAttribute(7, "Min", 0);
        builder.AddAttribute(8, "Max", 365);
        builder.AddAttribute(9, "Decimals", 0);
        builder.AddAttribute(10, "Width", "80px");
        builder.AddAttribute(11, "Value", BackwardLimitDays);
        builder.AddAttribute(12, "ValueChanged", EventCallback.Factory.Create<int>(this, value => BackwardLimitDays = value));
        builder.CloseComponent();

        builder.OpenComponent<AsNumericTextBox<int>>(13);
        builder.AddAttribute(14, "Min", 0);
        builder.AddAttribute(15, "Max", 23);
        builder.AddAttribute(16, "Decimals", 0);
        builder.AddAttribute(17, "Width", "70px");
        builder.AddAttribute(18, "Value", BackwardLimitHours);
        builder.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<int>(this, value => BackwardLimitHours = value));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
    }
}
