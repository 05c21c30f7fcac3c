/*
 * Carries a key event's key value and whether Ctrl was held.
 */
namespace Zenrinia.Spa.Services.JsInterop.Events.Data;

public class CustomKeyEventArgs
{
    public bool CtrlKey { get; set; }
    public string Key { get; set; } = string.Empty;
}
