using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.State.Application.Data;

/// <summary>
/// The last toast message requested: title (null for the type's default title), text and type.
/// </summary>
public record ToastStateData(string? MessageTitle, string MessageText, ToastMessageType MessageType);
