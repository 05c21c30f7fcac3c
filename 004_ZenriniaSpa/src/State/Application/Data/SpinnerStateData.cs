namespace Zenrinia.Spa.State.Application.Data;

/// <summary>
/// Whether the application's wait spinner is shown.
/// </summary>
public record SpinnerStateData(bool IsVisible);
