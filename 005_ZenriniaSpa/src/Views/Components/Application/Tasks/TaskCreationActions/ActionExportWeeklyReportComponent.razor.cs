/*
 * Renders an empty span and, once after the first render, shows an informational toast through the
 * injected commons service. It opens no dialog and calls no export service.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.Services.Application;

namespace Zenrinia.Spa.Views.Components.Application.Tasks.TaskCreationActions;

public class ActionExportWeeklyReportComponent : ComponentBase {
  [Inject]
  private IAppCommonsService Commons { get; set; }

  private bool firstLoad = true;

  protected override void OnAfterRender(bool firstRender) {
    base.OnAfterRender(firstRender);
    // The firstLoad flag limits the toast to a single showing per component instance.
    if (firstRender && firstLoad) {
      firstLoad = false;
      Commons.ApplicationStateFacade.ShowToastInfo("Componente Caricato!");
    }
  }

  protected override void BuildRenderTree(RenderTreeBuilder builder) {
    builder.AddMarkupContent(0, "<span></span>");
  }
}
