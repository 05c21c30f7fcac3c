using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Rpc.Attendance.Totalizers;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;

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

    private AssignedTotalizer2 AssignedTotalizer { get; set; } = new();

    private IEnumerable<LongValueLabel> TotalizerDefinitions { get; set; } = Enumerable.Empty<LongValueLabel>();

    /// <summary>
    /// Opens the dialog for the given employees; with an assigned totalizer id its values are loaded for editing.
    /// </summary>
    public async void Show(IEnumerable<long> idEmployees, long? idAssignedTotalizer = null,
        Action<DialogResult, IEnumerable<AssignedTotalizer2>>? closedCallback = null)
    {
        _idEmployees = idEmployees.ToArray();
        _closedCallback = closedCallback;

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            TotalizerDefinitions = (await TotalizerDefinitionsState.GetEntitiesAsync()).ToValueLabels().ToList();

            AssignedTotalizer = idAssignedTotalizer is > 0
                ? await TotalizersRpc.GetAssignedTotalizerAsync(idAssignedTotalizer.Value)
                : new AssignedTotalizer2 { BeginDate = UtilDateTime.Today };
        });

        IsVisible = true;
        StateHasChanged();
    }

    private async Task HandleOkClicked()
    {
        IEnumerable<AssignedTotalizer2> assignedTotalizers = Enumerable.Empty<AssignedTotalizer2>();

        var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            // An existing totalizer is updated; a new one replaces what the employees had for that definition.
            var assignMode = AssignedTotalizer.Id > 0 ? TotalizerAssignMode.Update : TotalizerAssignMode.Replace;

            assignedTotalizers = await TotalizersRpc.AssignTotalizerAsync(AppCommons.AppContext.IdCompany, _idEmployees,
                AssignedTotalizer, assignMode, true);
        });

        if (error is not null)
            return;

        CloseAndNotify(DialogResult.Ok, assignedTotalizers);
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
