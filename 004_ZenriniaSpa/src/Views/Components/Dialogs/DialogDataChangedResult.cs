namespace Zenrinia.Spa.Views.Components.Dialogs;

/// <summary>
/// How a dialog was closed, and whether it changed stored data before closing (a dialog can save
/// partial changes and still be closed with Cancel).
/// </summary>
public class DialogDataChangedResult
{
    public DialogDataChangedResult(DialogResult result, bool dataChanged)
    {
        Result = result;
        DataChanged = dataChanged;
    }

    public DialogResult Result { get; }

    public bool DataChanged { get; }
}
