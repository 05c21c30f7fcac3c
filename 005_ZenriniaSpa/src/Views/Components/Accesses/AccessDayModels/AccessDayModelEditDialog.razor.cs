/*
 * Backs a dialog for editing an access day model together with its bands. Show clears the focus
 * flag and the id provider, fetches the bands over RPC for a stored model, keeps a snapshot of
 * them, and only then records the callback and becomes visible. Confirm validates, saves the model
 * and its bands through the shared state inside a processing wrapper, and closes only if that
 * wrapper returns null. Cancel compares the current bands with the snapshot and checks the form's
 * modified flag, and asks the user to confirm before discarding changes. Closing hides the dialog
 * and then calls the callback registered by the latest Show.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.Util;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Accesses.AccessDayModel;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.State.Accesses;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Accesses.AccessDayBands;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessDayModels;

public partial class AccessDayModelEditDialog : ComponentBase
{
    /// <summary>
    /// Baseline that CancelDialog compares against to detect band changes; it starts empty, so a
    /// cancel before any Show compares against no bands.
    /// </summary>
    private IEnumerable<AccessDayBand2> _originalAccessDayBands = Enumerable.Empty<AccessDayBand2>();
    /// <summary>
    /// Replaced on each Show, so only the most recent caller is notified on close.
    /// </summary>
    private Action<DialogClosedResult, AccessDayModel2>? _closedCallback;
    /// <summary>
    /// Makes the description input get focus once per Show; Show clears the flag and the next
    /// render sets it again.
    /// </summary>
    private bool _defaultFocusSet;

    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
    [Inject] private IdProviderService IdProvider { get; set; } = null!;
    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;
    
    [Inject] private AccessDayModelsSharedStateService AccessDayModelsState { get; set; } = null!;
    [Inject] private IAccessDayModelRpc AccessDayModelRpc { get; set; } = null!;

    private AccessDayModelEditDialogModel Model { get; set; } = new();
    private bool IsVisible { get; set; }
    private AsFluentValidator Validator { get; set; } = null!;

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);
        
        if (_defaultFocusSet)
            return;
        
        _defaultFocusSet = true;
        
        CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("description")}", true);
    }

    private async void ConfirmDialog()
    {
        // A failed validation returns here, so nothing is saved and the dialog stays open.
        if (!await Validator.ValidateAsync())
            return;

        var res = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            await AccessDayModelsState.SaveEntityAsync(Model.AccessDayModel, Model.AccessDayBands);
        });

        // A non-null result leaves the dialog open and skips the callback.
        if (res is not null) return;
        
        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        var accessDayBandChanges = UtilModel.DetectCollectionUpdateOperations(_originalAccessDayBands, Model.AccessDayBands);
        // Either an added, removed or changed band, or an edited form field, counts as unsaved
        // work.
        var hasChanges = accessDayBandChanges.HasChanges || Validator.Context.IsModified();

        if (!hasChanges)
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        // The dialog closes with Cancel only if the user confirms the discard; otherwise it stays
        // open as it is.
        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();
        
        // The callback gets the same model instance that Show received, including any edits made
        // in the form.
        _closedCallback?.Invoke(result, Model.AccessDayModel);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    private async Task LoadModelDataAsync(AccessDayModel2 accessDayModel)
    {
        var accessDayBands = Enumerable.Empty<AccessDayBand2>();

        // A model with Id 0 or below has not been stored yet, so no RPC call is made and it starts
        // with no bands.
        if (accessDayModel.Id > 0)
            accessDayBands = await AccessDayModelRpc.GetAccessDayBandsAsync(accessDayModel.Id);

        // The snapshot is taken before Model is rebuilt, so both describe the same loaded state.
        _originalAccessDayBands = UtilReflection.ShallowCopyCollection(accessDayBands);
        Model = new AccessDayModelEditDialogModel(accessDayModel, accessDayBands);
    }

    public async void Show(AccessDayModel2 accessDayModel, Action<DialogClosedResult, AccessDayModel2>? closedCallback = null)
    {
        _defaultFocusSet = false;
        // Ids are reset before loading so the focus selector built from "description" matches this
        // showing.
        IdProvider.Reset();
        
        await LoadModelDataAsync(accessDayModel);
     
        // The callback is stored only after loading finishes, so a close cannot notify a caller
        // whose data was never loaded.
        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }
}

/// <summary>
/// Form model that holds the edited entity and its band list; the parameterless constructor gives a
/// blank entity with no bands, for use before Show.
/// </summary>
public class AccessDayModelEditDialogModel
{
    public AccessDayModelEditDialogModel()
    {
        AccessDayModel = new AccessDayModel2();
    }

    public AccessDayModelEditDialogModel(AccessDayModel2 accessDayModel, IEnumerable<AccessDayBand2> accessDayBands)
    {
        AccessDayModel = accessDayModel;
        AccessDayBands = accessDayBands;
    }
    
    public AccessDayModel2 AccessDayModel { get; set; }
    /// <summary>
    /// Id 0 marks an entity that has not been saved yet.
    /// </summary>
    public bool IsNewEntity => AccessDayModel.Id == 0;
    public IEnumerable<AccessDayBand2> AccessDayBands { get; set; } = Enumerable.Empty<AccessDayBand2>();
}
