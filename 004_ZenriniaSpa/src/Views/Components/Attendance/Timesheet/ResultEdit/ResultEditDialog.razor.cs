using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.ResultEdit;

/// <summary>
/// Edits one result (voice and value). The callback gets Ok with the edited copy, or Cancel with
/// the result as it was passed in.
/// </summary>
public partial class ResultEditDialog : ComponentBase
{
    private Func<DialogResult, CurrentResult2, Task>? _closeCallback;
    private CurrentResult2 _sourceResult = new();

    [Inject] private IdProviderService IdProvider { get; set; } = null!;

    private ResultEditDialogModel Model { get; set; } = new();
    private bool IsVisible { get; set; }
    private AsFluentValidator? Validator { get; set; }

    public void Show(CurrentResult2 result, IEnumerable<BaseVoice2> baseVoices, Func<DialogResult, CurrentResult2, Task>? callback = null)
    {
        IdProvider.Reset();
        _sourceResult = result;
        Model = new ResultEditDialogModel(result, baseVoices);
        _closeCallback = callback;
        IsVisible = true;
        StateHasChanged();
    }

    private void ConfirmDialog()
    {
        // An invalid model keeps the dialog open and the callback is not called.
        if (Validator is not null && !Validator.Context.Validate())
        {
            return;
        }
        _ = CloseAndNotifyAsync(DialogResult.Ok, Model.Result);
    }

    private void CancelDialog() => _ = CloseAndNotifyAsync(DialogResult.Cancel, _sourceResult);

    private async Task CloseAndNotifyAsync(DialogResult dialogResult, CurrentResult2 result)
    {
        IsVisible = false;
        StateHasChanged();
        if (_closeCallback is not null)
        {
            await _closeCallback(dialogResult, result);
        }
    }
}
