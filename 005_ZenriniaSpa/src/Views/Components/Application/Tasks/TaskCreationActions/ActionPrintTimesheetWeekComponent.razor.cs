/*
 * Renders a WeeklyTimesheetReportDialog and, once the first render has captured it, opens it with
 * the parent's IdEmployees and the date UtilDateTime.GetStartOfMonth returns for today.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Components.Reporting.Attendance;

namespace Zenrinia.Spa.Views.Components.Application.Tasks.TaskCreationActions;

public class ActionPrintTimesheetWeekComponent : ComponentBase
{
    bool _firstLoad = true;

    [Inject] IAppCommonsService Commons { get; set; }

    [Parameter] public IEnumerable<long> IdEmployees { get; set; } = Enumerable.Empty<long>();

    WeeklyTimesheetReportDialog Dialog { get; set; }

    protected override void OnAfterRender(bool firstRender)
    {
        // Both flags must hold; _firstLoad is cleared before Show, so Show runs at most once per
        // instance.
        if (firstRender && _firstLoad)
        {
            _firstLoad = false;

            DateTime dateTime = UtilDateTime.GetStartOfMonth(UtilDateTime.Today);
            Dialog.Show(IdEmployees, dateTime);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<WeeklyTimesheetReportDialog>(0);
        // Dialog stays null until this capture runs during rendering.
        builder.AddComponentReferenceCapture(1, reference => Dialog = (WeeklyTimesheetReportDialog)reference);
        builder.CloseComponent();
    }
}
