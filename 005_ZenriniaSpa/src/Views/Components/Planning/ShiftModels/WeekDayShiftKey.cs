namespace Zenrinia.Spa.Views.Components.Planning.ShiftModels;

/// <summary>
/// Composite key for identifying a shift by week day and shift number.
/// </summary>
/// <param name="WeekDay">The day of the week</param>
/// <param name="ShiftNumber">The shift number within the day</param>
public record WeekDayShiftKey(int WeekDay, int ShiftNumber);
