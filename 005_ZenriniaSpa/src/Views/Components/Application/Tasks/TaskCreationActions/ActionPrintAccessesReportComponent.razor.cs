/*
 * Renders only an accesses report dialog and opens it once, right after the first render, for the
 * employees in IdEmployees. The dialog is reached through the component reference captured in
 * BuildRenderTree.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Components.Reporting.Accesses;

namespace Zenrinia.Spa.Views.Components.Application.Tasks.TaskCreationActions;

public class ActionPrintAccessesReportComponent : ComponentBase {
  [Parameter]
  public IEnumerable<long> IdEmployees { get; set; } = Enumerable.Empty<long>();

  [Inject]
  private IAppCommonsService Commons { get; set; }

  private AccessesReportDialog? Dialog { get; set; }

  private bool _firstLoad = true;

  protected override void OnAfterRender(bool firstRender) {
    base.OnAfterRender(firstRender);
    if (firstRender && _firstLoad) {
      _firstLoad = false;
      // The reference capture in BuildRenderTree has run by the first OnAfterRender, which is why
      // Dialog is set here.
      Dialog.Show(IdEmployees, null);
    }
  }

  protected override void BuildRenderTree(RenderTreeBuilder builder) {
    builder.OpenComponent<AccessesReportDialog>(0);
    builder.AddComponentReferenceCapture(1, value => Dialog = (AccessesReportDialog)value);
    builder.CloseComponent();
  }
}
