namespace Zenrinia.Spa.Services.Application;

/// <summary>
/// Calls into the main application's JavaScript module.
/// </summary>
public interface IMainJsInterop
{
	Task SetRandomBackground(string elementSelector, string[] imagePaths);
}
