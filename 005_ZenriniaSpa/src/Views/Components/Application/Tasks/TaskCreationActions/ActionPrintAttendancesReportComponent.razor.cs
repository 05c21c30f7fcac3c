/*
 * Renders one AttendancesReportDialog, captures a reference to it, and after the first render
 * opens it with true and the parent's IdEmployees.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.Views.Components.Reporting.Attendance;

namespace Zenrinia.Spa.Views.Components.Application.Tasks.TaskCreationActions;

public class ActionPrintAttendancesReportComponent : ComponentBase
{
    bool _firstLoad = true;

    [Parameter] public IEnumerable<long> IdEmployees { get; set; } = Enumerable.Empty<long>();

    AttendancesReportDialog Dialog { get; set; }

    protected override void OnAfterRender(bool firstRender)
    {
        if (firstRender && _firstLoad)
        {
            _firstLoad = false;

            Dialog.Show(true, IdEmployees);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AttendancesReportDialog>(0);
        // The capture lambda sets Dialog during rendering, which is why OnAfterRender can call
        // Show on it; the sequence numbers 0 and 1 must stay fixed so Blazor's diffing matches the
        // same component.
        builder.AddComponentReferenceCapture(1, reference => Dialog = (AttendancesReportDialog)reference);
        builder.CloseComponent();
    }
}
