/*
 * Renders a MonthlyTimesheetReportDialog and opens it once after the first render, passing the
 * parent's IdEmployees and a date derived from one month before today.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Components.Reporting.Attendance;

namespace Zenrinia.Spa.Views.Components.Application.Tasks.TaskCreationActions;

public class ActionPrintTimesheetMonthComponent : ComponentBase
{
    bool _firstLoad = true;

    [Inject] IAppCommonsService Commons { get; set; }

    [Parameter] public IEnumerable<long> IdEmployees { get; set; } = Enumerable.Empty<long>();

    MonthlyTimesheetReportDialog Dialog { get; set; }

    protected override void OnAfterRender(bool firstRender)
    {
        if (firstRender && _firstLoad)
        {
            _firstLoad = false;

            // AddMonths(-1) keeps the day of month where the previous month has it and otherwise
            // clamps to that month's last day, so day 31 becomes day 30 after a 30-day month;
            // GetStartOfMonth is then applied to that result.
            DateTime dateTime = UtilDateTime.GetStartOfMonth(UtilDateTime.Today.AddMonths(-1));
            Dialog.Show(IdEmployees, dateTime);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MonthlyTimesheetReportDialog>(0);
        builder.AddComponentReferenceCapture(1, reference => Dialog = (MonthlyTimesheetReportDialog)reference);
        builder.CloseComponent();
    }
}
