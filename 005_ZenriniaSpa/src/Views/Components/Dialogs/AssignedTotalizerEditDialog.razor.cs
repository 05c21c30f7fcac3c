using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.Attendance.Totalizers;
using Zenrinia.Spa.Rpc.Attendance.Totalizers;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Views.Bases.Validation;

namespace Zenrinia.Spa.Views.Components.Dialogs;

/// <summary>
/// Assigns a totalizer to one or more employees, or edits the assigned totalizer given to Show.
/// The callback gets Ok with the assigned totalizers the server returns, or Cancel.
/// </summary>
public partial class AssignedTotalizerEditDialog : ComponentBase
{
    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject]
    private ITotalizersRpc TotalizersRpc { get; set; } = null!;

    [Inject]
    private TotalizerDefinitionsSharedStateService TotalizerDefinitionsState { get; set; } = null!;

    private Action<DialogResult, IEnumerable<AssignedTotalizer2>>? _closedCallback;

    private IEnumerable<long> _idEmployees = Enumerable.Empty<long>();

    private bool IsVisible { get; set; }

    private AssignedTotalizerEditDialogModel Model { get; set; } = new();

    private AsFluentValidator Validator { get; set; } = null!;

    /// <summary>
    /// Opens the dialog for the given employees; with an assigned totalizer id its values are loaded for editing.
    /// </summary>
    public async void Show(IEnumerable<long> idEmployees, long? idAssignedTotalizer = null,
        Action<DialogResult, IEnumerable<AssignedTotalizer2>>? closedCallback = null)
    {
        _idEmployees = idEmployees.ToArray();
        _closedCallback = closedCallback;

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData,
            () => LoadModelDataAsync(idAssignedTotalizer));

        IsVisible = true;
        StateHasChanged();
    }

    private async Task LoadModelDataAsync(long? idAssignedTotalizer)
    {
        // A new model per opening; the definitions' tags tell it each one's unit and computation mode.
        Model = new AssignedTotalizerEditDialogModel
        {
            TotalizersDefinitions = (await TotalizerDefinitionsState.GetEntitiesAsync()).ToValueLabels().ToList()
        };

        if (idAssignedTotalizer is > 0)
        {
            Model.AssignedTotalizerModel = await TotalizersRpc.GetAssignedTotalizerAsync(idAssignedTotalizer.Value);
            Model.AssignedTotalizerUnmodified = Model.AssignedTotalizerModel.ShallowCopy();
        }
        else
        {
            Model.BeginDate = UtilDateTime.Today;
        }
    }

    private async Task HandleOkClicked()
    {
        if (!await Validator.ValidateAsync())
            return;

        IEnumerable<AssignedTotalizer2> assignedTotalizers = Enumerable.Empty<AssignedTotalizer2>();

        var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            assignedTotalizers = await AssignAsync();
        });

        if (error is not null)
            return;

        CloseAndNotify(DialogResult.Ok, assignedTotalizers);
    }

    private Task<IEnumerable<AssignedTotalizer2>> AssignAsync()
    {
        // An existing totalizer is updated; a new one replaces what the employees had for that definition.
        var assignMode = Model.IsNewEntity ? TotalizerAssignMode.Replace : TotalizerAssignMode.Update;

        return TotalizersRpc.AssignTotalizerAsync(AppCommons.AppContext.IdCompany, _idEmployees,
            Model.AssignedTotalizerModel, assignMode, true);
    }

    private void HandleCancelClicked()
    {
        CloseAndNotify(DialogResult.Cancel, Enumerable.Empty<AssignedTotalizer2>());
    }

    private void CloseAndNotify(DialogResult result, IEnumerable<AssignedTotalizer2> assignedTotalizers)
    {
        IsVisible = false;
        StateHasChanged();

        var callback = _closedCallback;
        _closedCallback = null;
        callback?.Invoke(result, assignedTotalizers);
    }
}
