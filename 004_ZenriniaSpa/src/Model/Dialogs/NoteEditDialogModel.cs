/*
 * Holds the note text a dialog edits, starting as an empty string.
 */
namespace Zenrinia.Spa.Model.Dialogs
{
    public class NoteEditDialogModel
    {
        public string Note { get; set; } = string.Empty;
    }
}
