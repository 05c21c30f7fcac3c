/*
 * Wraps a call to the JavaScript function zenrinia.setRandomBackground, passing the element
 * selector and candidate image paths.
 */
using Microsoft.JSInterop;

namespace Zenrinia.Spa.Services.Application;

public class MainJsInterop : IMainJsInterop
{
	private readonly IJSRuntime _jsRuntime;

	public MainJsInterop(IJSRuntime jsRuntime)
	{
		_jsRuntime = jsRuntime;
	}

	public async Task SetRandomBackground(string elementSelector, string[] imagePaths)
	{
		await _jsRuntime.InvokeVoidAsync("zenrinia.setRandomBackground", elementSelector, imagePaths);
	}
}
