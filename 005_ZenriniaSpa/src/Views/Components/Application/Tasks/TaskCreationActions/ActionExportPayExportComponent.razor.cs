/*
 * Renders only a pay export dialog and opens it once, right after the component's first render,
 * for the employees in IncludeOnlyIdEmployees. The dialog instance comes from the component
 * reference captured in BuildRenderTree, so it is available by the time OnAfterRender runs.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Zenrinia.Spa.Views.Components.Application.Tasks.TaskCreationActions;

public class ActionExportPayExportComponent : ComponentBase {
  [Parameter]
  public IEnumerable<long> IncludeOnlyIdEmployees { get; set; } = Enumerable.Empty<long>();

  private Zenrinia.Spa.Views.Components.Export.Attendance.PayExport.PayExportDialog? PayExportDialog { get; set; }

  private bool firstLoad = true;

  protected override void OnAfterRender(bool firstRender) {
    base.OnAfterRender(firstRender);
    // firstLoad is cleared before Show, so the dialog is opened at most once per instance, even if
    // this path is reached again.
    if (firstRender && firstLoad) {
      firstLoad = false;
      PayExportDialog?.Show(IncludeOnlyIdEmployees, true, null);
    }
  }

  protected override void BuildRenderTree(RenderTreeBuilder builder) {
    builder.OpenComponent<Zenrinia.Spa.Views.Components.Export.Attendance.PayExport.PayExportDialog>(0);
    builder.AddComponentReferenceCapture(1, value => PayExportDialog = (Zenrinia.Spa.Views.Components.Export.Attendance.PayExport.PayExportDialog)value);
    builder.CloseComponent();
  }
}
