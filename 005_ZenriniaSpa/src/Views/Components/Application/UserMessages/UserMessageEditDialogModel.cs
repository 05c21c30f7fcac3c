namespace Zenrinia.Spa.Views.Components.Application.UserMessages;

/// <summary>
/// Holds the title and body edited in the user message dialog; both start out empty and never null.
/// </summary>
public class UserMessageEditDialogModel
{
    /// <summary>
    /// Obtiene o establece el título del mensaje.
    /// </summary>
    public string Title { get; set; } = string.Empty;

    /// <summary>
    /// Obtiene o establece el cuerpo del mensaje.
    /// </summary>
    public string Body { get; set; } = string.Empty;
}
