/*
 * Renders a single WorkingDayAnomaliesReportDialog and, once the first render has captured a
 * reference to it, opens it with today as both range bounds, a null third argument and the
 * IdEmployees given by the parent. The dialog reference exists only after rendering, so the Show
 * call has to stay in OnAfterRender.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Components.Attendance.WorkingDayAnomalies;
using Zenrinia.Spa.Views.Components.Reporting.Attendance;

namespace Zenrinia.Spa.Views.Components.Application.Tasks.TaskCreationActions;

public class ActionPrintAnomaliesReportComponent : ComponentBase
{
    bool _firstLoad = true;

    [Inject] IAppCommonsService Commons { get; set; }

    [Parameter] public IEnumerable<long> IdEmployees { get; set; } = Enumerable.Empty<long>();

    WorkingDayAnomaliesReportDialog Dialog { get; set; }

    protected override void OnAfterRender(bool firstRender)
    {
        if (firstRender && _firstLoad)
        {
            // Cleared before Show, so the dialog is opened at most once per component instance.
            _firstLoad = false;

            Dialog.Show(UtilDateTime.Today, UtilDateTime.Today, null, IdEmployees);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<WorkingDayAnomaliesReportDialog>(0);
        builder.AddComponentReferenceCapture(1, reference => Dialog = (WorkingDayAnomaliesReportDialog)reference);
        builder.CloseComponent();
    }
}
