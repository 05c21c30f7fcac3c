/*
 * Wires a calculator dialog's buttons and global key presses to one Calculator instance that holds
 * all expression state. OnInitialized subscribes HandleKeyDown to a global keydown hub and Dispose
 * removes it, so the two must stay paired. Key presses pass through ProcessKey only while the
 * dialog is visible and focus sits inside it. Show and Hide flip IsVisible and re-render.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Util.CalculatorUtil;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.JsInterop.Events;
using Zenrinia.Spa.Services.JsInterop.Events.Data;
using Zenrinia.Spa.Util.Events;

namespace Zenrinia.Spa.Views.Components.Application.CalculatorComponent;

public sealed partial class CalculatorDialog 
    : ComponentBase, IDisposable
{

    # region STATE PROPERTIES

    /// <summary>
    /// Lives as long as the dialog, so values survive hiding and showing again; it starts in
    /// NumericBase.DecimalNumeric60 until a base button changes it.
    /// </summary>
    private readonly Calculator Calculator = new(NumericBase.DecimalNumeric60);

    # endregion STATE PROPERTIES

    # region INJECTED PROPERTIES

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; }

    # endregion INJECTED PROPERTIES

    private bool IsVisible
    {
        get;
        set;
    }

    /// <summary>
    /// Follows the current culture, e.g. "," where that is the decimal separator; the dot button
    /// still calls InputDecimalPoint whatever the label shows.
    /// </summary>
    private static string DotButtonLabel => System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

    protected override void OnInitialized()
    {
        base.OnInitialized();
        // The hub fires for keys anywhere on the page, which is why HandleKeyDown filters on
        // visibility and focus.
        JsInteropEventsHub.SubscribeOnGlobalKeyDownEvent(HandleKeyDown);
    }

    private void HandleCloseButtonClicked()
    {
        Hide();
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }


    /// <summary>
    /// The button's label text is passed straight through as the digit.
    /// </summary>
    private void HandleNumericButtonClicked(
        CalculatorButton button
    )
    {
        Calculator.InputDigit(
            button.Label
        );
    }


    private void HandleDivideButtonClicked(
        CalculatorButton _
    )
    {
        Calculator.SelectOperation(
            Operation.Division
        );
    }

    private void HandleMultiplyButtonClicked(
        CalculatorButton _
    )
    {
        Calculator.SelectOperation(
            Operation.Multiplication
        );
    }

    private void HandleSumButtonClicked(
        CalculatorButton _
    )
    {
        Calculator.SelectOperation(
            Operation.Addition
        );
    }

    private void HandleSubtractButtonClicked(
        CalculatorButton _
    )
    {
        Calculator.SelectOperation(
            Operation.Subtraction
        );
    }

    private void HandleEqualButtonClicked(
        CalculatorButton _
    )
    {
        Calculator.CompleteComputation();
    }

    private void HandleDotButtonClicked(
        CalculatorButton _
    )
    {
        Calculator.InputDecimalPoint();
    }

    private void HandleClearAllButtonClicked(
        CalculatorButton _
    )
    {
        Calculator.ClearAll();
    }

    private void HandleClearEntryButtonClicked(
        CalculatorButton _
    )
    {
        Calculator.ClearEntry();
    }

    private void HandleBase10ButtonClicked(
        CalculatorButton _
    )
    {
        Calculator.Base = NumericBase.DecimalNumeric10;
    }

    private void HandleBase60ButtonClicked(
        CalculatorButton _
    )
    {
        Calculator.Base = NumericBase.DecimalNumeric60;
    }

    private void HandleKeyDown(
        CustomKeyEventArgs args
    )
    {

        // Keys arriving while the dialog is hidden are dropped before any JS interop call.
        if (!IsVisible)
        {
            return;
        }

        // Any exception from the focus check, the calculator or the render is swallowed, so a
        // failing key press ends silently.
        try
        {

            // Typing in other parts of the page must not change the calculator, so only keys
            // pressed with focus inside the dialog are processed.
            if (!CommonsJs.IsFocusInsideElementWithClass(
                   "as-calculator-dialog"
               ))
            {
                return;
            }

            ProcessKey(
                args.Key,
                args.CtrlKey
            );

            // The key event comes from the hub rather than from markup, so a re-render is
            // requested explicitly.
            StateHasChanged();

        }
        catch
        {

        }

    }

    private void ProcessKey(string key, bool ctrlKey)
    {
        switch(key)
        {
            case "Backspace":
                Calculator.RemoveLastEnteredChar();
                break;
            case "Enter":
                Calculator.CompleteComputation();
                break;
            case "*":
                Calculator.SelectOperation(
                    Operation.Multiplication
                );
                break;
            case "/":
                Calculator.SelectOperation(
                    Operation.Division
                );
                break;
            case "-":
                Calculator.SelectOperation(
                    Operation.Subtraction
                );
                break;
            case "+":
                Calculator.SelectOperation(
                    Operation.Addition
                );
                break;
            // Ctrl+Delete clears everything; plain Delete clears only the current entry.
            case "Delete":
                if(ctrlKey)
                {
                    Calculator.ClearAll();
                    break;
                }

                Calculator.ClearEntry();

                break;
            case "Decimal":
                Calculator.InputDecimalPoint();
                break;
            // Keys matching no case and neither test below fall through and are ignored.
            default:

                if(KeyboardKeys.IsDigit(key))
                {
                    InputDigitFromKey(key);
                    break;
                }

                if (KeyboardKeys.IsDecimalKey(key))
                {
                    Calculator.InputDecimalPoint();
                    break;
                }

                break;
        }
    }

    private void InputDigitFromKey(string key)
    {
        // A one-character key such as "7" passes unchanged; a longer key name accepted by IsDigit
        // keeps only its last character.
        var digit = key.Substring(key.Length - 1, 1);
        Calculator.InputDigit(digit);
    }

    /// <summary>
    /// Public entry point for the owner to open the dialog; closing goes through the close button
    /// and Hide.
    /// </summary>
    public void Show()
    {
        IsVisible = true;
        StateHasChanged();
    }

    public void Dispose()
    {
        // Removes the same delegate added in OnInitialized, so the hub stops calling into a
        // disposed component.
        JsInteropEventsHub.UnsubscribeOnGlobalKeyDownEvent(HandleKeyDown);
    }
}
