
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Application.Data;
using Gallerio.Zenrinia.Util.Application;
using Blazored.Toast.Services;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using GrpcApp = Zenrinia.Spa.Clients.Grpc.Zenrinia.App.v3;
using GrpcWk = Zenrinia.Spa.Clients.Grpc.Zenrinia.Workflow.v3;

namespace Zenrinia.Spa.ViewModels.Activities.TimesheetPageComponent
{
  /// <summary>
  /// Only tracks whether the page has run its first initialization; callers set and read the flag.
  /// </summary>
  public class TimesheetPageComponentViewModel
  {
    public bool Initialized { get; set; }

  }
}
