/*
 * Edits one decimal Value that is shown by UnitType as a time, a day count or a plain number. The
 * hours and minutes parts split a minute count and rebuild it. Every view writes through the Value
 * setter, so ValueChanged fires only on a real change.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Attendance;
using System;
using System.Linq.Expressions;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Bases.Controls.Specialized;

public partial class BaseVoiceValueEditor : ComponentBase
{
    private decimal _value;

    /// <summary>
    /// A new Guid per instance keeps the "Id_suffix" names from GetId distinct when the caller
    /// gives no Id.
    /// </summary>
    [Parameter] public string Id { get; set; } = Guid.NewGuid().ToString();
    [Parameter] public VoiceUnitType2 UnitType { get; set; }

    [Parameter]
    public decimal Value
    {
        get => _value;
        set
        {
            if (_value == value)
            {
                return;
            }

            _value = value;
            ValueChanged.InvokeAsync(_value);
        }
    }

    [Parameter] public EventCallback<decimal> ValueChanged { get; set; }
    [Parameter] public bool AllowMoreThan24Hours { get; set; }
    [Parameter] public bool Force24Hours { get; set; }
    [Parameter] public Expression<Func<decimal>> Validate { get; set; }

    private bool Over24Hours { get; set; }
    private int ValueAsTime
    {
        get => (int)Value;

        set => Value = value;
    }
    private int ValueAsDays
    {
        get => (int)Value;

        set => Value = value;
    }
    private decimal ValueAsNumber
    {
        get => Value;

        set => Value = value;
    }
    private decimal ValueHoursPart
    {
        get
        {
            // Value counts whole minutes: 135 gives 2:15, and removing the 15 leaves 2 hours; 1500
            // gives 25, so hours past 24 are kept.
            var value = TimeSpan.FromMinutes((int)Value);
            var minutes = value.Subtract(TimeSpan.FromMinutes(value.Minutes));
            var hours = minutes.TotalHours;

            return Convert.ToDecimal((int)hours);
        }

        set
        {
            var newValue = TimeSpan.FromMinutes((int)Value);
            // Keeps the current minutes: Value 135 with 3 entered gives 3:15, so 195 minutes.
            newValue = new TimeSpan((int)value, newValue.Minutes, 0);
            var total = newValue.TotalMinutes;

            Value = Convert.ToDecimal((int)total);
        }
    }
    private decimal ValueMinutesPart
    {
        get
        {
            var value = TimeSpan.FromMinutes((int)Value);

            return value.Minutes;
        }

        set
        {
            var newValue = TimeSpan.FromMinutes((int)Value);

            // Removing the minutes leaves whole hours: Value 135 with 40 entered gives 2:40, so
            // 160 minutes.
            var data = newValue.Subtract(TimeSpan.FromMinutes(newValue.Minutes));

            newValue = new TimeSpan((int)data.TotalHours, (int)value, 0);

            var total = newValue.TotalMinutes;
            Value = Convert.ToDecimal((int)total);
        }
    }


    private string GetId(string suffix)
    {
        return Id + "_" + suffix;
    }
}
