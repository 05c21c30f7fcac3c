using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Controls;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Commons.Util.Validation;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.JobAreas;

public partial class JobAreaEditDialog:ComponentBase {

    /// <summary>
    /// Edits one job area in a modal window and saves it through the shared job-areas state.
    /// </summary>
    [Inject] private ApplicationStateFacadeService ApplicationStateFacade { get; set; } = default!;
    [Inject] private IdProviderService IdProvider { get; set; } = default!;
    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = default!;
    [Inject] private JobAreasSharedStateService JobAreasState { get; set; } = default!;

    [Inject] GlobalDialogsStateService GlobalDialogsState { get; set; } = default!;
    
    #region Parameters
    
    /// <summary>
    /// Modelo usado como "fuente de datos" por el componente. Por requisitos de la herramienta MVVM usada, este dato
    /// debe ser privado, pero sólo puede asignarse su valor desde fuera mediante el método Show(). 
    /// </summary>
    private JobAreaEditDialogModel Model { get; set; } = new(new JobArea2());

    #endregion

    #region Private members

    private Action<DialogClosedResult, JobArea2>? _closedCallback = default!;
    
    private bool IsVisible { get; set; }
    
    private AsFluentValidator Validator { get; set; } = default!;
    
    private bool _defaultFocusSet;
    
    
    #endregion

    #region Private methods

    /// <summary>
    /// Focus is set once per Show; Show clears the flag so the name box is focused again each time
    /// the dialog opens.
    /// </summary>
    protected override void OnAfterRender(bool firstRender) {
        base.OnAfterRender(firstRender);
            if(!_defaultFocusSet) {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
            }
        
    }

    /// <summary>
    /// async void because it is a button handler; exceptions not caught inside escape to the
    /// renderer.
    /// </summary>
    private async void ConfirmDialog() {
        if(!await Validator.ValidateAsync()) {
            return;
        }
        //------------------------------------------------
        var jobArea = Model.JobArea;
        // On failure the returned error is non-null and the dialog stays open with the user's
        // input.
        var error = await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () => {
            // The saved entity replaces the local variable only; callers receive Model.JobArea,
            // not the result of the save.
            jobArea = await JobAreasState.SaveEntityAsync(jobArea);
        });
        if(error != null) {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }
    private void CancelDialog() {
        // Closes straight away when nothing was edited; otherwise the user confirms discarding
        // changes first.
        if(!Validator.Context.IsModified()) {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }
        GlobalDialogsState.ShowConfirmUnsavedChanges(
            () => CloseAndNotify(DialogClosedResult.Cancel));
    }


    private void CloseAndNotify(DialogClosedResult result) {
        Hide();
        // The callback receives the model's entity even on cancel, so callers must check the
        // result value.
        _closedCallback?.Invoke(result, this.Model.JobArea);
    }

    #endregion

    #region Public methods
    /// <summary>
    /// Muestra el componente haciendo visible el diálogo a través del método 
    /// StateHasChanged (https://learn.microsoft.com/es-es/aspnet/core/blazor/components/rendering?view=aspnetcore-8.0)
    /// </summary>
    /// <param name="jobArea">Entidad que se mostrará en el formulario y en el que se modificarán los valores</param>
    /// <param name="closedCallback">Evento que se lanzará cuando el diálogo sea cerrado</param>
    public void Show(JobArea2 jobArea, Action<DialogClosedResult, JobArea2>? closedCallback = null) {
        _defaultFocusSet = false;
        // Resets generated element Ids so the "name" Id matches what the focus call looks for.
        IdProvider.Reset();
        Model = new JobAreaEditDialogModel(jobArea);
        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }

    private void Hide() {
        IsVisible = false;
        StateHasChanged();
    }
    
    
    #endregion

}
