using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.State;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet;

public sealed partial class TimesheetComponent : ComponentBase
{
   private IEnumerable<ContextMenuItemModel> _dayMenuItems = Array.Empty<ContextMenuItemModel>();
   private IEnumerable<ContextMenuItemModel> _clockingMenuItems = Array.Empty<ContextMenuItemModel>();
   private IEnumerable<ContextMenuItemModel> _resultMenuItems = Array.Empty<ContextMenuItemModel>();
   private IEnumerable<ContextMenuItemModel> _employeesOptionsMenuItems = Array.Empty<ContextMenuItemModel>();

   [Parameter] public TimesheetSettings Settings { get; set; } = new TimesheetSettings();

   private async Task SetSelectedDaysAsManualAsync(bool res)
   {
      // Days with no working day are included; days already in manual state are skipped. The query
      // is deferred, so it is filtered each time it is enumerated, not here.
      IEnumerable<TimesheetDayData> daysData = ViewModel.SelectedDaysData.Where(o => o.WorkingDay is null || o.WorkingDay.DayState != WorkingDayState2.Manual);
      // A false confirmation leaves every day unchanged.
      if (!res)
      {
         return;
      }

      await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
      {
         // Each day is awaited before the next, so requests run one at a time.
         foreach (TimesheetDayData dayData in daysData)
         {
            await ViewModel.SetDayAsManualAsync(dayData);
         }

         DeselectAll();
      }, null);

      // The result of the run is ignored here, so these days are reloaded whether it failed or
      // not.
      DateTime[] dates = daysData.Select(o => o.Date).ToArray();
      await ReloadDaysDataAsync(dates);
      StateHasChanged();
   }

   private async Task SetSelectedDaysAsNotRecalculatedAsync(bool res)
   {
      // Only days that have a working day in manual state qualify.
      IEnumerable<TimesheetDayData> daysData = ViewModel.SelectedDaysData.Where(o => o.WorkingDay is {DayState: WorkingDayState2.Manual});
      if (!res)
      {
         return;
      }

      Exception ex = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
      {
         foreach (TimesheetDayData dayData in daysData)
         {
            await ViewModel.SetManualWorkingDayAsNotRecalculatedAsync(dayData);
         }
      }, null);

      // A null result means success: the selection is cleared without a reload. Otherwise the
      // affected days are reloaded.
      if (ex == null)
      {
         DeselectAll();
         StateHasChanged();
         return;
      }

      DateTime[] dates = daysData.Select(o => o.Date).ToArray();
      await ReloadDaysDataAsync(dates);
      StateHasChanged();
   }
   
   private async Task SetSelectedDaysAsAutomaticAsync(bool res)
   {
      IEnumerable<TimesheetDayData> daysData = ViewModel.SelectedDaysData.Where(o => o.WorkingDay is {DayState: WorkingDayState2.Manual});
      if (!res)
      {
         return;
      }

      await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
      {
         foreach (TimesheetDayData dayData in daysData)
         {
            await ViewModel.SetDayAsAutomaticAsync(dayData);
         }

         DeselectAll();
      }, null);

      DateTime[] dates = daysData.Select(o => o.Date).ToArray();
      await ReloadDaysDataAsync(dates);
      StateHasChanged();
   }
   
}
