/*
 * Holds the single name a dialog edits, starting as an empty string.
 */
namespace Zenrinia.Spa.Model.Dialogs
{
    public class NameEditDialogModel
    {
        public string Name { get; set; } = string.Empty;
    }
}
