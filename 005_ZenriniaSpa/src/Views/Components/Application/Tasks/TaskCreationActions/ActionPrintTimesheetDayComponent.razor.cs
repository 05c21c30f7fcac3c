/*
 * Renders a DailyTimesheetReportDialog and, after the first render, opens it for the employees in
 * IdEmployees with the date from UtilDateTime.Today.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Views.Components.Reporting.Attendance;

namespace Zenrinia.Spa.Views.Components.Application.Tasks.TaskCreationActions;

public class ActionPrintTimesheetDayComponent : ComponentBase
{
    bool _firstLoad = true;

    /// <summary>
    /// Defaults to an empty sequence, so Show gets a non-null value when the parent does not set
    /// this parameter.
    /// </summary>
    [Parameter] public IEnumerable<long> IdEmployees { get; set; } = Enumerable.Empty<long>();

    DailyTimesheetReportDialog Dialog { get; set; }

    protected override void OnAfterRender(bool firstRender)
    {
        if (firstRender && _firstLoad)
        {
            _firstLoad = false;

            Dialog.Show(IdEmployees, UtilDateTime.Today);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DailyTimesheetReportDialog>(0);
        builder.AddComponentReferenceCapture(1, reference => Dialog = (DailyTimesheetReportDialog)reference);
        builder.CloseComponent();
    }
}
