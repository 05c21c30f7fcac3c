using Zenrinia.DomainModel.Activities;
using Zenrinia.Spa.Clients.Proxies.Responses.Zenrinia.DomainModel.Activities;

using Zenrinia.Spa.Commons.Cache;
using Zenrinia.Spa.Model.Activities;
using Zenrinia.Commons.DomainModel;
using Zenrinia.Spa.Model.Activities.Dialogs;
using Zenrinia.Spa.Model.Activities.HeaderLegend;
using Zenrinia.Spa.State.Activities;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Application.Data;
using Gallerio.Zenrinia.Util.Application;
using Gallerio.Zenrinia.Util.Activities;
using Blazored.Toast.Services;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Configurations;
using GrpcApp = Zenrinia.Spa.Clients.Grpc.Zenrinia.App.v3;
using GrpcWk = Zenrinia.Spa.Clients.Grpc.Zenrinia.Workflow.v3;
using Zenrinia.Spa.Clients.Proxies.Responses.Zenrinia.Workflow;
using Zenrinia.Spa.Clients.Proxies.Responses.Zenrinia.App;
using Gallerio.Zenrinia.Util.Workflow;
using Zenrinia.Spa.Clients.Proxies.Responses.Zenrinia.DomainModel.Employees;
using Zenrinia.Spa.Clients.Grpc.Zenrinia.Activities.v3;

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
