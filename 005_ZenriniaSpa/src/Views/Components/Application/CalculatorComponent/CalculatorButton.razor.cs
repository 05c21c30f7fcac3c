/*
 * Code-behind for a calculator button that hands itself to the parent through OnButtonClick when
 * clicked.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Views.Bases.Buttons;

namespace Zenrinia.Spa.Views.Components.Application.CalculatorComponent;

public partial class CalculatorButton : ComponentBase
{
    [Parameter]
    public EventCallback<CalculatorButton> OnButtonClick { get; set; }
    
    [Parameter]
    public string CssClass { get; set; } = string.Empty;
    
    [Parameter]
    public string Label { get; set; } = string.Empty;

    private void HandleButtonClicked()
    {
        // The returned task is not awaited, so this method does not wait for the parent's handler.
        OnButtonClick.InvokeAsync(this);
    }
}
