/*
 * Drives the timesheet grid's right-click menus and the edit actions they lead to. The Setup
 * methods build the day, clocking, result, function and employee-option menus once. Items that
 * need toggling are kept in properties, and the Show…ContextMenu methods enable or disable them
 * for the clicked cell and the current selection. Those Show methods also record the clicked day,
 * clocking, result and column in shared fields, which later commands read. Each change runs
 * through RunWaitAndCatchAsync on the application state facade, then the affected days are
 * reloaded from the view model and the component re-renders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayClockingsEdit;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayResultsEdit;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.State;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet;

public sealed partial class TimesheetComponent : ComponentBase
{
   /// <summary>
   /// Menu arrays start empty and are filled by the Setup methods; the Show methods assign one of
   /// them to MenuItems before opening the menu.
   /// </summary>
   private IEnumerable<ContextMenuItemModel> _dayMenuItems = Array.Empty<ContextMenuItemModel>();
   private IEnumerable<ContextMenuItemModel> _clockingMenuItems = Array.Empty<ContextMenuItemModel>();
   private IEnumerable<ContextMenuItemModel> _resultMenuItems = Array.Empty<ContextMenuItemModel>();
   /// <summary>
   /// The same array is also published through EmployeesOptionsMenuItems at the end of
   /// SetupEmployeesOptionsMenuItems.
   /// </summary>
   private IEnumerable<ContextMenuItemModel> _employeesOptionsMenuItems = Array.Empty<ContextMenuItemModel>();

   /// <summary>
   /// CanEdit gates every menu and the notes dialog's edit mode; the default instance is used when
   /// the parent passes no settings.
   /// </summary>
   [Parameter] public TimesheetSettings Settings { get; set; } = new TimesheetSettings();

   private async Task SetSelectedDaysAsManualAsync(bool res)
   {
      // Keeps selected days that have no working day or whose working day is not Manual yet, so
      // days that are already manual are not set again.
      IEnumerable<TimesheetDayData> daysData = ViewModel.GetSelectedDayData().Where(o => o.WorkingDay is null || o.WorkingDay.DayState != WorkingDayState2.Manual);
      // res is the user's answer to the confirmation; on false nothing is changed or reloaded.
      if (!res)
      {
         return;
      }

      // The wrapper shows the Processing state and catches errors, so the reload below runs
      // whether or not the loop finished.
      await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
      {
         foreach (TimesheetDayData dayData in daysData)
         {
            await ViewModel.SetDayAsManualAsync(dayData);
         }

         DeselectAll();
      }, null);

      DateTime[] dates = daysData.Select(o => o.Date).ToArray();
      await ReloadDaysDataAsync(dates);
      StateHasChanged();
   }

   private async Task SetSelectedDaysAsNotRecalculatedAsync(bool res)
   {
      // The property pattern keeps only days that have a working day in the Manual state; days
      // with a null WorkingDay are excluded.
      IEnumerable<TimesheetDayData> daysData = ViewModel.GetSelectedDayData().Where(o => o.WorkingDay is {DayState: WorkingDayState2.Manual});
      if (!res)
      {
         return;
      }

      // Here the wrapper's returned exception is kept: null means every day was processed.
      Exception ex = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
      {
         foreach (TimesheetDayData dayData in daysData)
         {
            await ViewModel.SetManualWorkingDayAsNotRecalculatedAsync(dayData);
         }
      }, null);

      // On success the selection is cleared and the grid redrawn without a reload; only after an
      // error are the days reloaded.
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
      // Only manual days can be switched back to automatic, so the same Manual filter as for
      // not-recalculated is used.
      IEnumerable<TimesheetDayData> daysData = ViewModel.GetSelectedDayData().Where(o => o.WorkingDay is {DayState: WorkingDayState2.Manual});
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
   

   #region Menus setup

   /// <summary>
   /// CommandType stores the enum value as an int; the command handler maps it back to the menu
   /// item type enum.
   /// </summary>
   private static ContextMenuItemModel CreateMenuItem(int commandType, string text, string iconClass = "") =>
      new ContextMenuItemModel { CommandType = commandType, Text = text, IconClass = iconClass };

   /// <summary>
   /// Items that ShowDayContextMenu enables or disables are kept in properties. Edit notes and the
   /// two Copy items are created inline because they are never disabled.
   /// </summary>
   private void SetupDayMenuItems()
   {
      DayMenuItem_EditWorkingDay = CreateMenuItem((int)DayMenuItemType.EditWorkingDay, AppStrings.Commons_Edit + "...", "fas fa-edit");
      DayMenuItem_OpenTimetable = CreateMenuItem((int)DayMenuItemType.OpenDayTimetable, AppStrings.Commons_Open + "...", "fas fa-calendar-alt");
      DayMenuItem_ComputeWorkingDay = CreateMenuItem((int)DayMenuItemType.ComputeWorkingDay, AppStrings.Commons_Computations, "fas fa-calculator");
      DayMenuItem_SetWorkingDayAsManual = CreateMenuItem((int)DayMenuItemType.SetWorkingDayAsManual, AppStrings.Timesheet_ConfirmSetDayAsManual, "fas fa-hand-paper");
      DayMenuItem_SetWorkingDayAsAutomatic = CreateMenuItem((int)DayMenuItemType.SetWorkingDayAsAutomatic, AppStrings.Timesheet_ConfirmSetDayAsAutomatic, "fas fa-magic");
      DayMenuItem_SetAsNotRecalculated = CreateMenuItem((int)DayMenuItemType.SetAsNotRecalculated, AppStrings.Timesheet_ConfirmSetAsNotRecaclulated, "fas fa-undo");
      DayMenuItem_PasteResults = CreateMenuItem((int)DayMenuItemType.PasteResults, AppStrings.Commons_Paste + " " + AppStrings.Commons_Result, "fas fa-paste");
      DayMenuItem_PasteClockings = CreateMenuItem((int)DayMenuItemType.PasteClockings, AppStrings.Commons_Paste + " " + AppStrings.Commons_AttendanceClocking, "fas fa-paste");
      DayMenuItem_AddAbsenceProof = CreateMenuItem((int)DayMenuItemType.AddAbsenceProof, AppStrings.Commons_AbsenceProof + "...", "fas fa-file-medical");
      DayMenuItem_AuthorizeOvertime = CreateMenuItem((int)DayMenuItemType.AuthorizeOvertime, AppStrings.Commons_Authorize + " " + AppStrings.Commons_Overtime + "...", "fas fa-check");
      DayMenuItem_AuthorizeAllOvertime = CreateMenuItem((int)DayMenuItemType.AuthorizeAllOvertime, AppStrings.Commons_Authorize + " " + AppStrings.Commons_Overtime, "fas fa-check-double");
      DayMenuItem_SelectAll = CreateMenuItem((int)DayMenuItemType.SelectAll, AppStrings.Commons_SelectAll, "fas fa-check-square");
      // The "(M)" suffix tells this select-all, which picks manual days, apart from the plain
      // select-all above it.
      DayMenuItem_SelectAllManualDays = CreateMenuItem((int)DayMenuItemType.SelectAllManualDays, AppStrings.Commons_SelectAll + " (M)", "fas fa-check-square");
      DayMenuItem_DeselectAll = CreateMenuItem((int)DayMenuItemType.DeselectAll, AppStrings.Commons_SelectDeselectAll, "far fa-square");

      // Array order is display order; separators split the menu into edit, computation,
      // copy/paste, authorization and selection groups.
      _dayMenuItems = new[]
      {
         DayMenuItem_EditWorkingDay,
         DayMenuItem_OpenTimetable,
         CreateMenuItem((int)DayMenuItemType.EditNotes, AppStrings.Commons_Notes + "...", "fas fa-sticky-note"),
         ContextMenuItemModel.CreateSeparator(),
         DayMenuItem_ComputeWorkingDay,
         DayMenuItem_SetWorkingDayAsManual,
         DayMenuItem_SetWorkingDayAsAutomatic,
         DayMenuItem_SetAsNotRecalculated,
         ContextMenuItemModel.CreateSeparator(),
         CreateMenuItem((int)DayMenuItemType.CopyResults, AppStrings.Commons_Copy + " " + AppStrings.Commons_Result, "fas fa-copy"),
         DayMenuItem_PasteResults,
         CreateMenuItem((int)DayMenuItemType.CopyClockings, AppStrings.Commons_Copy + " " + AppStrings.Commons_AttendanceClocking, "fas fa-copy"),
         DayMenuItem_PasteClockings,
         ContextMenuItemModel.CreateSeparator(),
         DayMenuItem_AddAbsenceProof,
         DayMenuItem_AuthorizeOvertime,
         DayMenuItem_AuthorizeAllOvertime,
         ContextMenuItemModel.CreateSeparator(),
         DayMenuItem_SelectAll,
         DayMenuItem_SelectAllManualDays,
         DayMenuItem_DeselectAll,
      };
   }

   private void SetupClockingMenuItems()
   {
      ClockingMenuItem_AddClocking = CreateMenuItem((int)ClockingMenuItemType.AddClocking, AppStrings.Commons_Add + "...", "fas fa-plus");
      ClockingMenuItem_EditClocking = CreateMenuItem((int)ClockingMenuItemType.EditClocking, AppStrings.Commons_Edit + "...", "fas fa-edit");
      ClockingMenuItem_DeleteClocking = CreateMenuItem((int)ClockingMenuItemType.DeleteClocking, AppStrings.Commons_Delete + "...", "fas fa-trash-alt");
      ClockingMenuItem_EditAllClockings = CreateMenuItem((int)ClockingMenuItemType.EditAllClockings, AppStrings.Commons_Edit + " " + AppStrings.Commons_AttendanceClocking + "...", "fas fa-list");
      ClockingMenuItem_ShowDisabledClockings = CreateMenuItem((int)ClockingMenuItemType.ShowDisabledClockings, AppStrings.Commons_Disabled + "...", "fas fa-eye-slash");
      ClockingMenuItem_ManageClockingJobAttachments = CreateMenuItem((int)ClockingMenuItemType.ManageClockingJobAttachments, AppStrings.Commons_Attachments + "...", "fas fa-paperclip");
      ClockingMenuItem_ShowGeolocationMap = CreateMenuItem((int)ClockingMenuItemType.ShowGeolocationMap, AppStrings.Commons_ShowGeolocationMap + "...", "fas fa-map-marker-alt");

      // The DisableClocking item has no property of its own; ShowClockingContextMenu finds it by
      // CommandType to toggle it.
      _clockingMenuItems = new[]
      {
         ClockingMenuItem_AddClocking,
         ClockingMenuItem_EditClocking,
         ClockingMenuItem_DeleteClocking,
         CreateMenuItem((int)ClockingMenuItemType.DisableClocking, AppStrings.Commons_ToggleEnabled, "fas fa-ban"),
         ContextMenuItemModel.CreateSeparator(),
         ClockingMenuItem_EditAllClockings,
         ClockingMenuItem_ShowDisabledClockings,
         ClockingMenuItem_ManageClockingJobAttachments,
         ClockingMenuItem_ShowGeolocationMap,
      };
   }

   private void SetupResultMenuItems()
   {
      ResultMenuItem_EditResult = CreateMenuItem((int)ResultMenuItemType.EditResult, AppStrings.Commons_Edit + "...", "fas fa-edit");
      ResultMenuItem_DeleteResult = CreateMenuItem((int)ResultMenuItemType.DeleteResult, AppStrings.Commons_Delete + "...", "fas fa-trash-alt");
      ResultMenuItem_EditAllResults = CreateMenuItem((int)ResultMenuItemType.EditAllResults, AppStrings.Commons_Edit + " " + AppStrings.Commons_Result + "...", "fas fa-list");

      _resultMenuItems = new[]
      {
         CreateMenuItem((int)ResultMenuItemType.AddResult, AppStrings.Commons_Add + "...", "fas fa-plus"),
         ResultMenuItem_EditResult,
         ResultMenuItem_DeleteResult,
         ContextMenuItemModel.CreateSeparator(),
         ResultMenuItem_EditAllResults,
      };
   }

   private void SetupFunctionMenuItems()
   {
      // None of these items is disabled here, so they are assigned straight to the public property
      // without a backing menu field.
      FunctionsMenuItems = new[]
      {
         CreateMenuItem((int)FunctionsMenuItemType.AddResultInSelection, AppStrings.Commons_Add + " " + AppStrings.Commons_Result + "...", "fas fa-plus"),
         CreateMenuItem((int)FunctionsMenuItemType.ReplaceResultsInSelection, AppStrings.ReplaceResultsInSelectionDialog_Title + "...", "fas fa-exchange-alt"),
         CreateMenuItem((int)FunctionsMenuItemType.AssignTimetablesToSelection, AppStrings.AssignTimetableDialog_Title + "...", "fas fa-calendar-alt"),
         ContextMenuItemModel.CreateSeparator(),
         CreateMenuItem((int)FunctionsMenuItemType.Compute, AppStrings.Commons_Computations, "fas fa-calculator"),
         CreateMenuItem((int)FunctionsMenuItemType.Recalculate, AppStrings.Commons_RecalculationAction, "fas fa-sync"),
         CreateMenuItem((int)FunctionsMenuItemType.ComputeAndRecalculate, AppStrings.Commons_Computations + " + " + AppStrings.Commons_RecalculationAction, "fas fa-sync-alt"),
         ContextMenuItemModel.CreateSeparator(),
         CreateMenuItem((int)FunctionsMenuItemType.PrintMonthlyTimesheet, AppStrings.MonthlyTimesheetReportDialog_Title + "...", "fas fa-print"),
         CreateMenuItem((int)FunctionsMenuItemType.PrintWeeklyTimesheet, AppStrings.WeeklyTimesheetReportDialog_Title + "...", "fas fa-print"),
      };
   }

   private void SetupEmployeesOptionsMenuItems()
   {
      EmployeesOptionsMenuItem_OrderByName = CreateMenuItem((int)EmployeesOptionsMenuItemType.OrderByName, AppStrings.Commons_Sorting + ": " + AppStrings.Commons_Description, "fas fa-sort-alpha-down");
      EmployeesOptionsMenuItem_OrderByQualification = CreateMenuItem((int)EmployeesOptionsMenuItemType.OrderByQualification, AppStrings.Commons_Sorting + ": " + AppStrings.Commons_Category, "fas fa-sort-amount-down");
      EmployeesOptionsMenuItem_ShowOnlyWithAnomaliesInPeriod = CreateMenuItem((int)EmployeesOptionsMenuItemType.ShowOnlyWithAnomaliesInPeriod, AppStrings.Commons_Filter + ": " + AppStrings.WorkingDayAnomaliesLevelSearch_AllWarnings, "fas fa-exclamation-triangle");
      EmployeesOptionsMenuItem_ShowAll = CreateMenuItem((int)EmployeesOptionsMenuItemType.ShowAll, AppStrings.Commons_RemoveTagsFilter, "fas fa-users");

      _employeesOptionsMenuItems = new[]
      {
         EmployeesOptionsMenuItem_OrderByName,
         EmployeesOptionsMenuItem_OrderByQualification,
         ContextMenuItemModel.CreateSeparator(),
         EmployeesOptionsMenuItem_ShowOnlyWithAnomaliesInPeriod,
         EmployeesOptionsMenuItem_ShowAll,
         ContextMenuItemModel.CreateSeparator(),
         CreateMenuItem((int)EmployeesOptionsMenuItemType.OpenEmployeeDialog, AppStrings.Commons_Open + "...", "fas fa-user"),
      };
      // Published after the array is complete so a reader of the property never sees a half-built
      // list.
      EmployeesOptionsMenuItems = _employeesOptionsMenuItems;
   }

   #endregion

   #region Context menus

   /// <summary>
   /// Opens the day menu at the mouse position. Shift held while opening asks the next day
   /// computation to record movements (see ForceComputeWorkingDayAsync). Without edit rights only
   /// the selection commands are offered.
   /// </summary>
   private async Task ShowDayContextMenu(MouseEventArgs e, TimesheetDayData? dayData)
   {
      // The clicked day is recorded even without edit rights, because the CanEdit check comes
      // after these assignments.
      if (dayData is null || ContextMenu is null) { return; }
      _lastClickedTimesheetDayData = dayData;
      // The clocking and result are cleared so that a day command cannot act on a target left from
      // an earlier clocking or result menu.
      _lastClickedClocking = null;
      _lastClickedResult = null;
      // Recorded now because the command runs later, after the key may have been released.
      _shiftPressedOnShowContextMenu = e.ShiftKey;
      _lastShownContextMenuType = ContextMenuType.Day;

      // Without edit rights the method returns here, so no menu is shown.
      if (!Settings.CanEdit)
      {
         return;
      }

      // Materialized once because the checks below enumerate it several times.
      var selectedAndClicked = GetDayDataSelectedAndLastClicked().ToArray();
      DayMenuItem_EditWorkingDay.Disabled = dayData.WorkingDay is null;
      // A missing working day gives 0 via ?? and counts as no timetable; the item is also disabled
      // when no OnOpenTimetable handler is attached.
      DayMenuItem_OpenTimetable.Disabled = (dayData.WorkingDay?.IdTimetable ?? 0) <= 0 || OnOpenTimetable is null;
      // All is true on an empty sequence, so the item is disabled when the set is empty or every
      // day is manual. Example: one manual and one automatic day enables it; two manual days
      // disable it.
      DayMenuItem_SetWorkingDayAsManual.Disabled = selectedAndClicked.All(o => o.IsManualWorkingDay);
      // Enabled as soon as at least one of the days is manual.
      DayMenuItem_SetWorkingDayAsAutomatic.Disabled = !selectedAndClicked.Any(o => o.IsManualWorkingDay);
      DayMenuItem_SetAsNotRecalculated.Disabled = !selectedAndClicked.Any(o => o.IsManualWorkingDay);
      // Paste stays disabled until a copy command has stored the source working day id.
      DayMenuItem_PasteResults.Disabled = _idWorkingDayCopiedResults is null;
      DayMenuItem_PasteClockings.Disabled = _idWorkingDayCopiedClockings is null;
      DayMenuItem_AuthorizeOvertime.Disabled = !dayData.HasOvertimeToAuthorize;
      DayMenuItem_AuthorizeAllOvertime.Disabled = !selectedAndClicked.Any(o => o.HasOvertimeToAuthorize);
      // Depends only on the selection, not on the clicked day.
      DayMenuItem_DeselectAll.Disabled = !ViewModel.GetSelectedDayData().Any();

      // Items and disabled flags must be rendered before ShowAsync opens the menu, otherwise it
      // could show the previous menu's items.
      MenuItems = _dayMenuItems;
      StateHasChanged();
      await ContextMenu.ShowAsync(e.ClientX, e.ClientY);
   }

   /// <summary>
   /// Opens the clocking menu. An empty slot (null clocking) only offers adding a clocking, with
   /// the direction proposed by the slot's column.
   /// </summary>
   private async void ShowClockingContextMenu(MouseEventArgs e, TimesheetDayData? dayData, Clocking2? clocking, int clockingColIndex)
   {
      // Here CanEdit is checked before any state is recorded, so without edit rights the last
      // clicked fields keep their old values.
      if (dayData is null || ContextMenu is null || !Settings.CanEdit) { return; }
      _lastClickedTimesheetDayData = dayData;
      _lastClickedClocking = clocking;
      _lastClickedResult = null;
      // AddClockingAsync uses this column index to propose the direction when the clicked slot was
      // empty.
      _lastClickedClockingColIndex = clockingColIndex;
      _lastShownContextMenuType = ContextMenuType.ClockingsMenu;

      var hasClocking = clocking is not null;
      ClockingMenuItem_EditClocking.Disabled = !hasClocking;
      ClockingMenuItem_DeleteClocking.Disabled = !hasClocking;
      ClockingMenuItem_ShowDisabledClockings.Disabled = !dayData.OtherClockings.Any();
      // A null clocking, null data or IdJob of 0 makes the lifted comparison false, so the item is
      // disabled; only a job id above 0 enables it.
      ClockingMenuItem_ManageClockingJobAttachments.Disabled = !(clocking?.Data?.IdJob > 0);
      ClockingMenuItem_ShowGeolocationMap.Disabled = !(clocking?.Data?.HasGeolocationData() ?? false);
      // Separators are skipped so that a separator whose CommandType matches cannot be toggled.
      foreach (var item in _clockingMenuItems.Where(o => o.CommandType == (int)ClockingMenuItemType.DisableClocking && !o.Separator))
      {
         item.Disabled = !hasClocking;
      }

      MenuItems = _clockingMenuItems;
      StateHasChanged();
      await ContextMenu.ShowAsync(e.ClientX, e.ClientY);
   }

   /// <summary>
   /// Opens the result menu. A null result (empty slot or the row filler) only offers adding.
   /// </summary>
   private async void ShowResultContextMenu(MouseEventArgs e, TimesheetDayData? dayData, CurrentResult2? result)
   {
      if (dayData is null || ContextMenu is null || !Settings.CanEdit) { return; }
      _lastClickedTimesheetDayData = dayData;
      _lastClickedResult = result;
      _lastClickedClocking = null;
      _lastShownContextMenuType = ContextMenuType.ResultsMenu;

      // Edit and delete need an existing result; the empty slot and the row filler pass null.
      ResultMenuItem_EditResult.Disabled = result is null;
      ResultMenuItem_DeleteResult.Disabled = result is null;
      // Editing all results requires a working day to attach them to.
      ResultMenuItem_EditAllResults.Disabled = dayData.WorkingDay is null;

      MenuItems = _resultMenuItems;
      StateHasChanged();
      await ContextMenu.ShowAsync(e.ClientX, e.ClientY);
   }

   #endregion

   #region Clockings

   private async Task AddClockingAsync(TimesheetDayData? dayData)
   {
      if (dayData is null) { return; }
      // The column index is passed only for an empty slot; for a clicked existing clocking it is
      // null.
      var clocking = ViewModel.CreateNewManualClocking(dayData, _lastClickedClocking is null ? _lastClickedClockingColIndex : null);
      await EditClockingAsync(dayData, clocking);
   }

   private async Task EditClockingAsync(TimesheetDayData? dayData, Clocking2? clocking)
   {
      // New clockings go through the same dialog as existing ones; HandleClockingEditDialogClose
      // handles the outcome.
      if (dayData is null || clocking is null || ClockingEditDialog is null) { return; }
      var jobs = await ViewModel.GetCurrentEmployeeJobsAsync();
      ClockingEditDialog.Show(clocking, ViewModel.Data.ClockingCausals.Values, jobs, HandleClockingEditDialogClose);
   }

   /// <summary>
   /// Asks how to delete (with or without computing the day), then deletes or hides the clocking.
   /// </summary>
   private void DeleteOrHideClocking(TimesheetDayData? dayData, Clocking2? clocking)
   {
      if (dayData is null || clocking is null) { return; }
      // If the delete dialog is not rendered, the ?. makes the call do nothing.
      ClockingDeleteDialog?.Show(clocking, async (DialogSaveComputeResult res) =>
      {
         if (res == DialogSaveComputeResult.Cancel) { return; }
         await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
            () => ViewModel.DeleteOrHideClockingAsync(clocking, res == DialogSaveComputeResult.SaveAndCompute));
         // The reload runs even when the deletion failed, because the wrapper catches the error.
         await ReloadDayDataAsync(dayData.Date);
         StateHasChanged();
      });
   }

   /// <summary>
   /// A disabled clocking is kept but not used by the computation (state DoNotUse); it is listed by
   /// the disabled clockings dialog, which can restore it.
   /// </summary>
   private void DisableClocking(TimesheetDayData? dayData, Clocking2? clocking)
   {
      if (dayData is null || clocking is null) { return; }
      // Fire and forget: the reload and redraw are inside the wrapper, so they are skipped when
      // saving throws.
      _ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
      {
         // The state is set on the displayed clocking before it is saved.
         clocking.State = ClockingState2.DoNotUse;
         await ViewModel.SaveClockingAsync(clocking, true);
         await ReloadDayDataAsync(dayData.Date);
         StateHasChanged();
      });
   }

   private async void EditAllClockings(TimesheetDayData? dayData)
   {
      if (dayData is null || DayClockingsEditDialog is null) { return; }
      var jobs = await ViewModel.GetCurrentEmployeeJobsAsync();
      DayClockingsEditDialog.Show(dayData.IdEmployee, dayData.Date, dayData.ValidClockings, ViewModel.Data.ClockingCausals.Values, jobs,
         (DialogSaveComputeResult res, DayClockingChanges changes) =>
         {
            if (res == DialogSaveComputeResult.Cancel) { return; }
            // The dialog callback is synchronous, so the work is started and discarded rather than
            // awaited.
            _ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
               await ViewModel.SaveDayClockingChangesAsync(changes, res == DialogSaveComputeResult.SaveAndCompute);
               await ReloadDayDataAsync(dayData.Date);
               StateHasChanged();
            });
         });
   }

   private async Task ManageClockingJobAttachmentsAsync(Clocking2? clocking)
   {
      var idJob = clocking?.Data?.IdJob ?? 0;
      if (idJob <= 0 || AttachmentsManagementDialog is null) { return; }
      var jobName = await ViewModel.GetJobNameForCurrentEmployee(idJob);
      await AttachmentsManagementDialog.ShowAsync(ViewModel.IdDomain, ViewModel.IdCompany, ViewModel.IdCompaniesGroup,
         idJob.ToString(), AttachmentTargetType.Job, $"{AppStrings.Commons_Attachments} - {jobName}");
   }

   private async Task ShowDisabledClockingsAsync(TimesheetDayData? dayData)
   {
      if (dayData is null || DisabledClockingsDialog is null) { return; }
      // GroupBy then First keeps one job per Id, so duplicate ids cannot make ToDictionary throw.
      var jobs = (await ViewModel.GetCurrentEmployeeJobsAsync()).GroupBy(o => o.Id).ToDictionary(o => o.Key, o => o.First());
      DisabledClockingsDialog.Show(dayData.OtherClockings, ViewModel.Data.ClockingCausals, jobs, async (bool dataChanged) =>
      {
         // The dialog reports whether anything was restored; the day is reloaded only then.
         if (dataChanged)
         {
            await ReloadDayDataAsync(dayData.Date);
            StateHasChanged();
         }
      });
   }

   private void ShowGeolocationMap(Clocking2? clocking)
   {
      var data = clocking?.Data;
      if (data is null || !data.HasGeolocationData()) { return; }
      // The HasGeolocationData check above is what the ! on both coordinates relies on; note that
      // longitude is passed before latitude.
      GeolocationMapDialog?.Show(data.Longitude!.Value, data.Latitude!.Value);
   }

   #endregion

   #region Results

   /// <summary>
   /// Adding a result makes the day manual, so the user confirms first.
   /// </summary>
   private void AddResult(TimesheetDayData? dayData)
   {
      if (dayData is null) { return; }
      ConfirmSetManualRows(new[] { dayData }, (bool res) =>
      {
         if (!res) { return; }
         // A day without a working day gives IdWorkingDay 0 for the new result.
         ResultEditDialog?.Show(new CurrentResult2 { IdWorkingDay = dayData.WorkingDay?.Id ?? 0 }, ViewModel.GetBaseVoices(),
            (dialogResult, result) => SaveResultAsync(dialogResult, dayData, result));
      });
   }

   /// <summary>
   /// With confirmManual the user is asked first when the day is not manual yet (editing a result
   /// makes it manual); a double click goes straight to the dialog.
   /// </summary>
   private void EditResult(TimesheetDayData? dayData, CurrentResult2? result, bool confirmManual)
   {
      if (dayData is null || result is null) { return; }

      // The local function captures dayData and result, so the no-confirm and confirmed paths open
      // the same dialog.
      void ShowDialog() => ResultEditDialog?.Show(result, ViewModel.GetBaseVoices(),
         (dialogResult, editedResult) => SaveResultAsync(dialogResult, dayData, editedResult));

      if (!confirmManual)
      {
         ShowDialog();
         return;
      }
      ConfirmSetManualRows(new[] { dayData }, (bool res) =>
      {
         if (res) { ShowDialog(); }
      });
   }

   private async Task SaveResultAsync(DialogResult dialogResult, TimesheetDayData dayData, CurrentResult2 result)
   {
      // Any answer other than Ok discards the edit without saving or reloading.
      if (dialogResult != DialogResult.Ok) { return; }
      await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
         () => ViewModel.SaveManualResultAsync(new[] { dayData.Date }, result));
      await ReloadDayDataAsync(dayData.Date);
      StateHasChanged();
   }

   private void DeleteResult(TimesheetDayData? dayData, CurrentResult2? result)
   {
      // A result with Id 0 or less has no stored row, so there is nothing to delete and the method
      // returns silently.
      if (dayData is null || result is null || result.Id <= 0) { return; }
      var text = AppStrings.Commons_Delete + "?";
      // For a non-manual day the confirmation adds a line warning that the day becomes manual; the
      // dialog text uses an HTML line break.
      if (!dayData.IsManualWorkingDay)
      {
         text += "<br/>" + AppStrings.Timesheet_AutomaticDatesWilBeSetToManual;
      }
      ConfirmDialog?.ShowSyncCallback(text, (bool res) =>
      {
         if (!res) { return; }
         _ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
         {
            await ViewModel.DeleteWorkingDayResultAsync(result.Id);
            await ReloadDayDataAsync(dayData.Date);
            StateHasChanged();
         });
      });
   }

   /// <summary>
   /// Edits every result of the day; changed and new results are saved as manual results, removed
   /// ones deleted.
   /// </summary>
   private void EditAllResults(TimesheetDayData? dayData)
   {
      if (dayData is null || DayResultsEditDialog is null) { return; }
      ConfirmSetManualRows(new[] { dayData }, (bool res) =>
      {
         if (!res) { return; }
         DayResultsEditDialog.Show(dayData.IdEmployee, dayData.Date, dayData.WorkingDay?.Id, dayData.Results, ViewModel.GetBaseVoices(),
            (DialogSaveComputeResult dialogResult, DayResultsChanges changes) =>
            {
               if (dialogResult == DialogSaveComputeResult.Cancel) { return; }
               _ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
               {
                  // Saves run before deletes, one call per result, all on the dialog's date; the
                  // day is computed only after both loops when SaveAndCompute was chosen.
                  foreach (var result in changes.ToSave)
                  {
                     await ViewModel.SaveManualResultAsync(new[] { changes.Date }, result);
                  }
                  foreach (var result in changes.ToDelete)
                  {
                     await ViewModel.DeleteWorkingDayResultAsync(result.Id);
                  }
                  if (dialogResult == DialogSaveComputeResult.SaveAndCompute)
                  {
                     await ViewModel.ForceComputeDaysAsync(new[] { dayData }, false);
                  }
                  await ReloadDayDataAsync(dayData.Date);
                  StateHasChanged();
               });
            });
      });
   }

   #endregion

   #region Notes

   private void EditNotes(TimesheetDayData? dayData)
   {
      if (dayData is null) { return; }
      // The dialog opens read-only without edit rights; its title carries the day in short date
      // format.
      NoteEditDialog?.Show(dayData.WorkingDayInfo?.Remarks ?? string.Empty, $"{AppStrings.Commons_Notes} - {dayData.Date:d}", Settings.CanEdit,
         async (DialogResult res, string note) =>
         {
            if (res != DialogResult.Ok) { return; }
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
               () => ViewModel.SaveWorkingDayRemarksAsync(dayData, note));
            StateHasChanged();
         });
   }

   #endregion

   #region Public methods

   /// <summary>
   /// Employees are listed by last and first name; each item's Tag is its Employee2.
   /// </summary>
   public async Task SetEmployeesAsync(IEnumerable<Employee2> employees, bool resetSelection)
   {
      await ViewModel.SetEmployeesItemsAsync(employees.ToValueLabels().ToValueLabels(), resetSelection);
      StateHasChanged();
   }

   public async void MoveToEmployeeAndPeriod(long idEmployee, int year, int month)
   {
      // Loading shows the LoadingData state; errors are caught by the wrapper, and the grid is
      // redrawn either way.
      await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData,
         () => ViewModel.SetEmployeeAndPeriodAsync(idEmployee, year, month));
      StateHasChanged();
   }

   #endregion

   #region Reload

   /// <summary>
   /// Single-day shortcut that goes through the same month filter and range load.
   /// </summary>
   private Task ReloadDayDataAsync(DateTime date) => ReloadDaysDataAsync(new[] { date });

   /// <summary>
   /// Reloads the range from the first to the last given day (days outside the displayed month are
   /// ignored). Errors are shown by the wrapper and leave the current rows in place.
   /// </summary>
   private async Task ReloadDaysDataAsync(IEnumerable<DateTime> days)
   {
      // Times are dropped and days outside the selected year and month are removed. Example: the
      // 3rd, 17th and a day of the next month load the 3rd to the 17th, days between included.
      var dates = days.Select(o => o.Date)
         .Where(o => o.Year == ViewModel.Data.SelectedYear && o.Month == ViewModel.Data.SelectedMonth)
         .ToArray();
      // Nothing from the displayed month is left, so no load is made.
      if (dates.Length == 0) { return; }
      await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData,
         () => ViewModel.LoadTimesheetDataAsync(dates.Min(), dates.Max()));
   }

   /// <summary>
   /// Reloads the span from the first to the last selected day.
   /// </summary>
   private Task ReloadSelectedDaysAsync() => ReloadDaysDataAsync(ViewModel.GetSelectedDays());

   /// <summary>
   /// As above, but the last clicked day is included as well.
   /// </summary>
   private Task ReloadSelectedDaysAndLastClickedAsync() => ReloadDaysDataAsync(GetDayDataSelectedAndLastClicked().Select(o => o.Date));

   #endregion
}
