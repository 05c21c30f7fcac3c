using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.Rpc.Application.Tasks;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Components.Application.Tasks.TaskCreationDialogs;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Reporting.Attendance;

namespace Zenrinia.Spa.Views.Components.Application.Tasks.TaskCreationActions;

/// <summary>
/// Shows a ProcessingComputeDialog for IdEmployees once, after the first render, and queues a toast
/// only when the user answers Yes. It renders nothing but the dialog.
/// </summary>
public class ActionProcessingComputeComponent : ComponentBase {
    [Inject]
    private IAppCommonsService Commons { get; set; } = null!;

    private ProcessingComputeDialog ProcessingComputeDialog { get; set; } = null!;

    [Parameter]
    public IEnumerable<long> IdEmployees { get; set; } = Enumerable.Empty<long>();

    private bool _firstLoad = true;

    /// <summary>
    /// The dialog reference is assigned by the reference capture during rendering, so Show can only
    /// be called here. _firstLoad keeps the dialog from being shown more than once for this
    /// instance.
    /// </summary>
    protected override void OnAfterRender(bool firstRender) {
        if (firstRender && _firstLoad) {
            _firstLoad = false;
            ProcessingComputeDialog.Show(IdEmployees, res => {
                // Tasks created
                if (res == DialogClosedResult.Saved) {
                    Commons.ApplicationStateFacade.ShowToastComputationSentToQueue();
                }

                // Nothing else is awaited after the dialog closes. Any other result closes it
                // without feedback.
                return Task.CompletedTask;
            });
        }
    }

    /// <inheritdoc/>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        builder.OpenComponent<ProcessingComputeDialog>(0);
        builder.AddComponentReferenceCapture(1,
            component => ProcessingComputeDialog = (ProcessingComputeDialog)component);
        builder.CloseComponent();
    }
}

/// <summary>
///     Performs recalculation of the given employees. This component is a no-render component: it asks for
///     confirmation via dialog when performed `OnAfterRender`.
///     This component assumes that it is loaded on the appropriate route and it does not need logic for route handling.
/// </summary>
public class ActionProcessingRecalculateComponent : ComponentBase {
    [Inject]
    private IAppCommonsService Commons { get; set; } = null!;

    [Inject]
    private ITaskRpc TaskRpc { get; set; } = null!;

    [Parameter]
    public IEnumerable<long> IdEmployees { get; set; } = Enumerable.Empty<long>();

    private bool _firstLoad = true;

    protected override void OnAfterRender(bool firstRender) {
        if (firstRender && _firstLoad) {
            _firstLoad = false;

            string message;
            // An empty IdEmployees falls into the plural branch and produces a message for 0
            // employees.
            if (IdEmployees.Count() == 1) {
                message = "Verrà generata un'operazione di rielaborazione per un dipendente. Si vuole procedere?";
            }
            else {
                message =
                    $"Verrà generata un'operazione di rielaborazione per {IdEmployees.Count()} dipendenti. Si vuole procedere?";
            }

            // PerformRecalculate runs only if the user confirms.
            Commons.GlobalDialogsState.ShowConfirm(message, PerformRecalculate);
        }
    }

    /// <summary>
    /// This is async void because it is handed to ShowConfirm as a callback. A non-null result from
    /// RunWaitAndCatchAsync skips the toast, so the toast only follows a call that returned null.
    /// </summary>
    private async void PerformRecalculate() {
        if (await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
                async () => {
                    await TaskRpc.CreateTaskRecalculationEmployeesAsync(Commons.AppContext.IdCompany, IdEmployees);
                }) is not null) {
            return;
        }

        Commons.ApplicationStateFacade.ShowToastComputationSentToQueue();
    }

    /// <inheritdoc/>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        // This placeholder output is all the component renders. Its work happens in OnAfterRender.
        builder.AddMarkupContent(0, "<span></span>");
    }
}

/// <summary>
///     Performs print of the yearly totals report given the employees.
///     This component shows the report dialog when performed `OnAfterRender`.
///     This component assumes that it is loaded on the appropriate route and it does not need logic for route handling.
/// </summary>
public class ActionPrintYearlyHoursTotalsComponent : ComponentBase {
    [Inject]
    private IAppCommonsService Commons { get; set; } = null!;

    private YearlyTotalsByTypeReportDialog Dialog { get; set; } = null!;

    [Parameter]
    public IEnumerable<long> IdEmployees { get; set; } = Enumerable.Empty<long>();

    private bool _firstLoad = true;

    protected override void OnAfterRender(bool firstRender) {
        // The Dialog reference exists only after the first render, so the report is opened here
        // and only once.
        if (firstRender && _firstLoad) {
            _firstLoad = false;

            Dialog.Show(IdEmployees, true);
        }
    }

    /// <inheritdoc/>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        builder.OpenComponent<YearlyTotalsByTypeReportDialog>(0);
        builder.AddComponentReferenceCapture(1, component => Dialog = (YearlyTotalsByTypeReportDialog)component);
        builder.CloseComponent();
    }
}

/// <summary>
///     No-op component: it's rendered when there are no actions and it does nothing.
/// </summary>
public class EmptyComponent : ComponentBase {
    /// <inheritdoc/>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        builder.AddMarkupContent(0, "<span></span>");
    }
}
