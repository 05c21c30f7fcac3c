
/*
 * Holds a single settable Initialized flag as the timesheet page component's view model state.
 */
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Application.Data;
using Gallerio.Zenrinia.Util.Application;
using Blazored.Toast.Services;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.ViewModels.Activities.TimesheetPageComponent
{
  public class TimesheetPageComponentViewModel
  {
    public bool Initialized { get; set; }

  }
}
