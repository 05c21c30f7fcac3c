/*
 * Splits a duration typed into an hh:mm:ss masked box into Hours, Minutes and Seconds, then checks
 * the minute and second parts and sets Invalid and ErrorMessage for the view. Validate reads the
 * parsed fields, so it runs only after ValueChangedHandler has filled them.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Linq;

namespace Zenrinia.Spa.Views.Bases.Controls;

public partial class AsTimeQuantityTextBox : ComponentBase
{
    public string Mask { get; set; } = "00:00:00";
    private string DurationValue { get; set; } = string.Empty;
    private string ErrorMessage { get; set; }
    private bool Invalid { get; set; }//show invalid class
    public DateTime StartTime { get; set; } = DateTime.Now;
    public DateTime? EndTime { get; set; } = null;
    public double Hours { get; set; }
    public double Minutes { get; set; }
    public double Seconds { get; set; }

    private void ValueChangedHandler(string newVal)
    {
        DurationValue = newVal;
        if (DurationValue != null)
        {
            string[] tokens = DurationValue.Split(":");
            // Missing or blank tokens become 0, so "5:" gives Hours 5, Minutes 0 and Seconds 0;
            // text that is not a number makes double.Parse throw.
            Hours = string.IsNullOrWhiteSpace(tokens.ElementAtOrDefault(0)) ? 0 : double.Parse(tokens[0]);
            Minutes = string.IsNullOrWhiteSpace(tokens.ElementAtOrDefault(1)) ? 0 : double.Parse(tokens[1]);
            Seconds = string.IsNullOrWhiteSpace(tokens.ElementAtOrDefault(2)) ? 0 : double.Parse(tokens[2]);

            Validate();
        }
    }

    private void Validate()
    {
        // Minutes are checked before seconds, so only the first failing message is kept; 60 itself
        // passes both checks.
        if (Minutes > 60)
        {
            Invalid = true;
            ErrorMessage = "Minutes cannot be more than 60";
            return;
        }

        if (Seconds > 60)
        {
            Invalid = true;
            ErrorMessage = "Seconds cannot be more than 60";
            return;
        }

        Invalid = false;
    }
}
