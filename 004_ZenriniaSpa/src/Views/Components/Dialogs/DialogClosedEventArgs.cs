namespace Zenrinia.Spa.Views.Components.Dialogs;

/// <summary>
/// Passed to a dialog's closed callback: how the dialog was closed.
/// </summary>
public class DialogClosedEventArgs
{
    public DialogClosedEventArgs(DialogResult result)
    {
        Result = result;
    }

    public DialogResult Result { get; }

    public bool Cancelled => Result == DialogResult.Cancel;
}

/// <summary>
/// Passed to a dialog's closed callback: how the dialog was closed and the value chosen in it.
/// </summary>
public class DialogClosedEventArgs<TResult>
{
    public DialogClosedEventArgs(DialogResult dialogResult, TResult result)
    {
        DialogResult = dialogResult;
        Result = result;
    }

    public DialogResult DialogResult { get; }

    public TResult Result { get; }
}
