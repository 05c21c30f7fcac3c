/*
 * Implements the timesheet grid's commands as event handlers on the partial component: replacing,
 * adding, copying and pasting results and clockings, assigning timetables, switching days between
 * manual and automatic, authorizing overtime, computing and printing. Most commands read the
 * current selection from ViewModel or from GetDayDataSelectedAndLastClicked, stop with an info
 * toast when nothing applies, then open a dialog whose callback does the work. That work usually
 * runs inside ApplicationStateFacade.RunWaitAndCatchAsync and ends by reloading the affected days
 * and calling StateHasChanged. Copy and paste share the two copied working-day id fields, and the
 * context-menu shift flag is read and cleared by the forced computation.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Components.Attendance.Dialogs.AbsenceProofsCreation;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.AssignTimetable;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ReplaceResultsInSelection;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ResultEdit;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.WorkingDayEdit;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Reporting.Attendance;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet
{
	/// <summary>
	/// Timesheet component
	/// </summary>
	public sealed partial class TimesheetComponent : ComponentBase
	{
		#region methods

		/// <summary>
		/// Replaces result in grid selection
		/// </summary>
		private void ReplaceResultsInSelection ()
		{
			// Get current voice ids
			var currentVoiceIds = ViewModel.GetSelectedRows()
				.SelectMany(o => o.Results.Select(r => r.IdVoice)).Where(id => id > 0).Distinct().ToArray();
			// The ids come from every result of every selected row; ids of zero or less are
			// dropped and duplicates are removed, so results with voices 5, 5, 0 and 7 give the
			// array 5, 7. An empty array means there is nothing to replace, and the dialog is not
			// opened.
			if (!currentVoiceIds.Any())
			{
				AppCommons.ApplicationStateFacade.ShowToastInfo(AppStrings.Timesheet_NoResultsInSelection);
				return;
			}
			// The collected ids are the voices the dialog offers for replacement; the dialog calls
			// back when it closes.
			ReplaceResultsInSelectionDialog?.Show(
				replaceableIdBaseVoices: currentVoiceIds,
				closeCallback: ReplaceResultsInSelectionCallback
			);
		}

		/// <summary>
		/// Replace results in selection dialog callback
		/// </summary>
		private async Task ReplaceResultsInSelectionCallback (DialogResult dialogResult, ReplaceResultsInSelectionDialogModel model)
		{
			// Any result other than Ok leaves the timesheet untouched.
			if (dialogResult != DialogResult.Ok) return;

			ViewModel.GetSelectedDays();
			await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
			{
				// The dialog model must carry the voice to replace, which the null-forgiving
				// operator asserts; the other two values say which voice takes its place or
				// whether the result is deleted instead.
				await ViewModel.ReplaceResultsInSelectionAsync(model.IdVoiceToReplace!.Value, model.IdVoiceToAssign, model.DeleteResultInsteadOfReplacingIt);
				// Only the selected days are reloaded after the replacement, not the whole month.
				await ReloadSelectedDaysAsync();
			});
			StateHasChanged();
			await Task.CompletedTask;
		}

		/// <summary>
		/// Assigns timetables to selected days
		/// </summary>
		private void AssignTimetablesToSelection ()
		{
			// Timetables can only be assigned to days, so an empty day selection shows a hint and
			// returns.
			if (!ViewModel.GetSelectedDayData().Any())
			{
				AppCommons.ApplicationStateFacade.ShowToastInfo(AppStrings.Timesheet_SelectOneOrMoreDays);
				return;
			}
			AssignTimetableDialog?.Show(
				AssignTimetableDialogCallback
			);
		}

		/// <summary>
		/// Assign timetable dialog callback
		/// </summary>
		private async Task AssignTimetableDialogCallback (DialogSaveComputeResult dialogResult, AssignTimetableDialogModel model)
		{
			// The dialog has more than two outcomes; every outcome other than Cancel saves the
			// timetable.
			if (dialogResult == DialogSaveComputeResult.Cancel) return;
			
			// The selected days are read when the dialog closes, not when it opened.
			var days = ViewModel.GetSelectedDays();
			await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
			{
				// The last argument is true only for SaveAndCompute, so a plain Save assigns the
				// timetable without computing the days.
				await ViewModel.AssignTimetableToDaysAsync(model.IdSelectedTimetable, days, dialogResult == DialogSaveComputeResult.SaveAndCompute);
				await ReloadSelectedDaysAsync();
			});
			StateHasChanged();
		}

		/// <summary>
		/// Adds a result in selected cells
		/// </summary>
		private void AddResultInSelection ()
		{
			var daysData = ViewModel.GetSelectedDayData();
			if (!daysData.Any())
			{
				AppCommons.ApplicationStateFacade.ShowToastInfo(AppStrings.Timesheet_SelectOneOrMoreDays);
				return;
			}

			// Adding a result makes automatic days manual, so the user confirms that first; when
			// every selected day is already manual the callback runs at once with true.
			ConfirmSetManualRows(daysData, (bool res) =>
			{
				if (!res)
				{
					return;
				}
				var baseVoices = ViewModel.GetBaseVoices();
				// A new empty result is handed to the edit dialog, which fills it before calling
				// back.
				var result = new CurrentResult2();
				ResultEditDialog?.Show(
					result: result,
					baseVoices: baseVoices,
					callback: ResultEditDialogForAddResultInSelectionCallback
				);
			});
		}

		/// <summary>
		/// Result edit dialog callback
		/// </summary>
		private async Task ResultEditDialogForAddResultInSelectionCallback (DialogResult result, CurrentResult2 currentResult)
		{
			if (result != DialogResult.Ok) return;

			var days = ViewModel.GetSelectedDays();
			await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
			{
				// The same edited result is saved on every selected day.
				await ViewModel.SaveManualResultAsync(days, currentResult);
			});
			// The reload runs after the wrapped save returns, outside the wait wrapper.
			await ReloadSelectedDaysAsync();
			StateHasChanged();
		}

		/// <summary>
		/// Compute
		/// </summary>
		private async void Compute ()
		{
			// Compute is followed by a data refresh inside the same wait block so the grid shows
			// the computed values.
			await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
			{
				await ViewModel.ComputeAsync();
				await ViewModel.RefreshDataAsync();
			});
			StateHasChanged();
		}

		/// <summary>
		/// Recalculate
		/// </summary>
		private async void Recalculate ()
		{
			// Same pattern as Compute, but running the recalculation step before refreshing.
			await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
			{
				await ViewModel.RecalculateAsync();
				await ViewModel.RefreshDataAsync();
			});
			StateHasChanged();
		}

		/// <summary>
		/// Compute and Recalculate
		/// </summary>
		private async void ComputeAndRecalculate ()
		{
			// Computation runs first and recalculation second, and both finish before the refresh.
			await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
			{
				await ViewModel.ComputeAsync();
				await ViewModel.RecalculateAsync();
				await ViewModel.RefreshDataAsync();
			});
			StateHasChanged();
		}

		/// <summary>
		/// Print monthly timesheet
		/// </summary>
		private void PrintMonthlyTimesheet ()
		{
			// The report is printed for a single employee; without a selected employee nothing
			// happens.
			var employee = ViewModel.GetSelectedEmployee();
			if (employee == null)
			{
				return;
			}
			// The reference date is day 1 of the month shown in the grid, e.g. selected month 3
			// gives day 1 of month 3 of the selected year.
			var monthDate = new DateTime(ViewModel.Data.SelectedYear, ViewModel.Data.SelectedMonth, 1);
			MonthlyTimesheetReportDialog?.Show
			(
				idEmployees: new[] { employee.Id },
				referenceDate: monthDate
			);
		}

		/// <summary>
		/// Print weekly timesheet
		/// </summary>
		private void PrintWeeklyTimesheet ()
		{
			var employee = ViewModel.GetSelectedEmployee();
			if (employee == null)
			{
				return;
			}
			// The weekly report gets the same first-of-month reference date as the monthly one.
			var monthDate = new DateTime(ViewModel.Data.SelectedYear, ViewModel.Data.SelectedMonth, 1);
			WeeklyTimesheetReportDialog?.Show
			(
				idEmployees: new[] { employee.Id },
				referenceDate: monthDate
			);
		}

		/// <summary>
		/// Ask user for confirmation about changing to manual value the cell value
		/// User can check a flag to avoid showing confirmation dialog on next cell value changes
		/// </summary>
		private void ConfirmSetManualRows (IEnumerable<TimesheetDayData> daysData, Action<bool> callback)
		{
			// Only days not yet manual need confirmation; days already manual are unaffected by
			// the change.
			var count = daysData.Count(o => o.IsManualWorkingDay == false);
			if (count == 0)
			{
				// With no automatic days the change needs no confirmation and the callback
				// receives true without a dialog.
				callback(true);
				return;
			}
			var text = AppStrings.Timesheet_ConfirmSetDayAsManual;
			// One affected day uses the singular message; two or more use the plural one.
			if (count > 1)
			{
				text = AppStrings.Timesheet_ConfirmSetMultipleDaysAsManual;
			}
			ConfirmDialog?.ShowSyncCallback(text, (bool res) => callback(res));
		}

		/// <summary>
		/// Ask user for confirmation about changing to automatic value the cell value
		/// </summary>
		private void ConfirmSetAutomaticRows (IEnumerable<TimesheetDayData> daysData, Func<bool, Task> callback)
		{
			// Despite its name, this sequence holds the manual days, which are the ones that would
			// change to automatic.
			var automaticDaysData = daysData.Where(o => o.IsManualWorkingDay);
			if (automaticDaysData.Any())
			{
				// The async callback is started from the dialog's synchronous callback and its
				// task is discarded.
				ConfirmDialog?.ShowSyncCallback(AppStrings.Timesheet_ConfirmSetDayAsAutomatic, (bool res) => _ = callback(res));
				return;
			}
			// Without manual days the callback is invoked with true and not awaited.
			callback(true);
		}

		/// <summary>
		/// Ask user for confirmation about changing to not recalculated value the cell value
		/// </summary>
		private void ConfirmSetManualRowsAsNotRecalculated (IEnumerable<TimesheetDayData> daysData, Action<bool> callback)
		{
			// A manual day needs confirmation only if its movements differ or a recalculation is
			// pending.
			var manualDaysData = daysData.Where(o => (o.MovementsAreDifferent || o.RecalculationPending) && o.IsManualWorkingDay);
			if (manualDaysData.Any())
			{
				ConfirmDialog?.ShowSyncCallback(AppStrings.Timesheet_ConfirmSetAsNotRecaclulated, (bool res) => callback(res));
				return;
			}
			callback(true);
		}

		/// <summary>
		/// Absences proofs creation dialog closed
		/// </summary>
		private void AbsenceProofsCreationDialogClosed (AbsenceProofsCreationDialogClosedArgs args)
		{
			// The grid is refreshed only when the dialog saved and computed the changed days.
			if (!args.Saved || !args.ChangedDaysComputed)
			{
				return;
			}
			// Only changed days in the month shown and strictly before today trigger a refresh;
			// any other change leaves the grid as it is.
			var containsChangedDaysInCurrentMonth = args.ChangedDays.Any(o =>
				o.Year == ViewModel.Data.SelectedYear && o.Month == ViewModel.Data.SelectedMonth && o < UtilDateTime.Today);
			if (!containsChangedDaysInCurrentMonth)
			{
				return;
			}
			// The refresh runs as a loading operation and its task is discarded, so the dialog
			// close handler returns at once.
			_ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
			{
				await ViewModel.RefreshDataAsync();
				StateHasChanged();
			});
		}

		/// <summary>
		/// Authorize overtime for all overtime minutes for all selected cells
		/// </summary>
		private void AuthorizeAllOvertime ()
		{
			// Nothing happens until a cell has been clicked at least once.
			if (_lastClickedTimesheetDayData == null)
			{
				return;
			}
			// Only selected days
			var selectedDayData = GetDayDataSelectedAndLastClicked().Where(o => o.WorkingDay != null);
			// Each selected day with a working day becomes an entry keyed by its date, holding its
			// unauthorized overtime in minutes.
			var overtimeByDate = selectedDayData.Select(o => o.WorkingDay).ToDictionary(o => o!.DayDate, o => o!.OvertimeUnauthorized);
			if (!overtimeByDate.Any())
			{
				return;
			}

			var text = new System.Text.StringBuilder(AppStrings.Timesheet_ConfirmAuthorizationFollowingTimes + "<br/>");
			foreach (DateTime key in overtimeByDate.Keys)
			{
				// The minutes are shown as hours and minutes; 150 minutes gives 2 total hours and
				// 30 minutes, "02:30", and 1500 minutes gives "25:00" because TotalHours is used
				// instead of the Hours component.
				var timespan = TimeSpan.FromMinutes(overtimeByDate[key]);
				var m = timespan.Minutes;
				var h = (int) timespan.TotalHours;
				// Each line shows the weekday name and the day of month followed by the hours.
				text.AppendFormat("<br/>  {0:dddd dd} - {1} {2:00}:{3:00}", key, AppStrings.Commons_Hours, h, m);
			}
			// Show confirmation dialog
			ConfirmDialog?.ShowSyncCallback(text.ToString(), async (bool res) =>
			{
				// Here both time arguments are TimeSpan.Zero, while AuthorizeOvertime passes the
				// entered time as the last argument.
				if (res)
				{
					// Perform Overtime Authorization
					await PerformAuthorizeOvertimeAsync(overtimeByDate.Keys, TimeSpan.Zero, TimeSpan.Zero);

					// Deselect
					DeselectAll();
					StateHasChanged();
				}
			});
		}

		/// <summary>
		/// Authorize overtime for selected cells
		/// </summary>
		private void AuthorizeOvertime ()
		{
			// Only selected days
			var selectedDates = GetDayDataSelectedAndLastClicked().Where(o => o.WorkingDay != null).Select(o => o.Date);

			// Confirmation dialog text
			var text = new System.Text.StringBuilder(AppStrings.Timesheet_ConfirmOvertimeAuthorizationForHours + "<br/>");
			// Each selected date is listed as weekday and day of month under the confirmation
			// heading.
			foreach (DateTime date in selectedDates)
			{
				text.AppendFormat("<br/>  {0:dddd dd}", date);
			}

			// Show quantity dialog
			TimeQuantityDialog?.Show(AppStrings.Timesheet_OvertimeTime, null, async (res, time) =>
			{
				await Task.CompletedTask;

				// Cancel
				if (res == DialogResult.Cancel || time.TotalMinutes == 0)
				{
					return;
				}
				// Time to string
				var m = time.Minutes;
				// Hours come from TotalHours so times of a day or more are not wrapped, e.g. 26
				// hours 15 minutes gives "26:15".
				var h = (int) time.TotalHours;
				var timeText = $"{h:00}:{m:00}";

				// Confirmation dialog
				var confirmation = string.Format(text.ToString(), timeText);
				ConfirmDialog?.ShowSyncCallback(confirmation, async (bool m) =>
				{
					if (!m)
					{
						return;
					}
					// Perform Overtime Authorization
					await PerformAuthorizeOvertimeAsync(selectedDates, TimeSpan.Zero, time);

					// Deselect
					DeselectAll();
					StateHasChanged();
				});
			});
		}

		/// <summary>
		/// Authorize overtime for given dates and time
		/// </summary>
		private Task PerformAuthorizeOvertimeAsync (IEnumerable<DateTime> dates, TimeSpan maxTime, TimeSpan forceTime)
		{
			return AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
			{
				// The request is created and computed first, then the selected days and the last
				// clicked day are reloaded to show it.
				await ViewModel.CreateOvertimeAuthorizedRequestAndComputeAsync(dates, maxTime, forceTime);
				await ReloadSelectedDaysAndLastClickedAsync();
				StateHasChanged();
			});
		}

		/// <summary>
		/// Force recalculation on selected elements
		/// </summary>
		private async Task ForceComputeWorkingDayAsync (IEnumerable<TimesheetDayData> daysData)
		{
			// Log text
			string? computationLog = null;
			
			// This method shows and hides the spinner itself instead of using
			// RunWaitAndCatchAsync, so it can keep the computation log.
			AppCommons.ApplicationStateFacade.ShowSpinner();
			try
			{
				// The shift state captured when the context menu opened is consumed here and
				// cleared, so it applies to this one computation only.
				var useMovements = _shiftPressedOnShowContextMenu;
				_shiftPressedOnShowContextMenu = false;
				var result = await ViewModel.ForceComputeDaysAsync(daysData, useMovements);
				computationLog = result.ComputationLog;
			}
			catch (Exception)
			{
				// A failure only shows an error toast; the days are still reloaded below and no
				// log is shown.
				AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Error_OperationFailed, ToastMessageType.Error);
			}
			finally
			{
				AppCommons.ApplicationStateFacade.HideSpinner();
			}
			// The days are reloaded whether the computation succeeded or failed.
			var days = daysData.Select(o => o.Date).ToArray();
			await ReloadDaysDataAsync(days);

			// Show computation log dialog
			if (!string.IsNullOrWhiteSpace(computationLog))
			{
				// The log dialog appears only when the computation returned non-blank log text.
				LogTextDialog?.Show(AppStrings.Commons_ComputationLog, computationLog);
			}
			StateHasChanged();
		}

		/// <summary>
		/// Copy results
		/// </summary>
		private void CopyResults (TimesheetDayData dayData)
		{
			// The previous copy is cleared first, so copying from a day with no results leaves
			// nothing to paste.
			_idWorkingDayCopiedResults = null;
			if (!dayData.Results.Any())
			{
				return;
			}
			// The copy stores only the source working day id; the results are read from it when
			// pasting.
			_idWorkingDayCopiedResults = dayData.WorkingDay?.Id;
		}

		/// <summary>
		/// Paste results
		/// </summary>
		private void PasteResults ()
		{
			if (_idWorkingDayCopiedResults == null)
			{
				return;
			}
			// The source working day itself is excluded, so pasting never targets the day it was
			// copied from; days without a working day are skipped.
			var daysData = GetDayDataSelectedAndLastClicked().Where(o => o.WorkingDay != null && o.WorkingDay.Id != _idWorkingDayCopiedResults);
			// This query is deferred; the ids and dates are materialized here so the pasted
			// targets and the reloaded days match.
			var idTargetWorkingDays = daysData.Select(o => o.WorkingDay!.Id).ToArray();
			var days = daysData.Select(o => o.Date).ToArray();
			
			var text = AppStrings.Timesheet_ReplaceResultsInSelectedDays;
			// Exists any day that will be transformed to manual day
			if (daysData.Any(o => o.WorkingDay.DayState != WorkingDayState2.Manual))
			{
				// Targets that are not manual yet become manual on paste, so the warning is
				// appended to the confirmation text.
				text += "<br/>" + AppStrings.Timesheet_AutomaticDatesWilBeSetToManual;
			}
			// Confirm action
			ConfirmDialog?.ShowSyncCallback(text, (bool res) =>
			{
				if (!res)
				{
					return;
				}
				// The paste runs in the wait wrapper; its task is not awaited by the dialog
				// callback.
				AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
				{
					// The copied id is read here when the paste runs; the targets stay the ids
					// fixed above.
					await ViewModel.PasteResultsAsync(_idWorkingDayCopiedResults.Value, idTargetWorkingDays);
					await ReloadDaysDataAsync(days);
					DeselectAll();
					StateHasChanged();
				});
			});
		}

		/// <summary>
		/// Copy clockings
		/// </summary>
		private void CopyClockings (TimesheetDayData dayData)
		{
			// As with results, the previous copy is cleared first so a day without valid clockings
			// leaves nothing to paste.
			_idWorkingDayCopiedClockings = null;
			if (!dayData.ValidClockings.Any())
			{
				return;
			}
			_idWorkingDayCopiedClockings = dayData.WorkingDay?.Id;
		}

		/// <summary>
		/// Paste clockings
		/// </summary>
		private void PasteClockings ()
		{
			if (_idWorkingDayCopiedClockings == null)
			{
				return;
			}
			// Target selection mirrors PasteResults: days with a working day, excluding the copied
			// source.
			var daysData = GetDayDataSelectedAndLastClicked().Where(o => o.WorkingDay != null && o.WorkingDay.Id != _idWorkingDayCopiedClockings);
			var idTargetWorkingDays = daysData.Select(o => o.WorkingDay!.Id).ToArray();
			var days = daysData.Select(o => o.Date).ToArray();
			
			var text = "Sostituire le timbrature nelle giornate selezionate?";
			// Confirm action
			ConfirmDialog?.ShowSyncCallback(text, (bool res) =>
			{
				if (!res)
				{
					return;
				}
				AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
				{
					// The copied clockings id is read here when the paste runs, then the target
					// days are reloaded and the selection is cleared.
					await ViewModel.PasteClockingsAsync(_idWorkingDayCopiedClockings.Value, idTargetWorkingDays);
					await ReloadDaysDataAsync(days);
					DeselectAll();
					StateHasChanged();
				});
			});
		}

		/// <summary>
		/// Deselect all elements
		/// </summary>
		private void DeselectAll ()
		{
			// Rows without day data, which hold no selectable cell, are skipped.
			foreach (var row in ViewModel.Data.TimesheetDataRows)
			{
				if (row.DayData != null)
				{
					row.DayData.Selected = false;
				}
			}
			StateHasChanged();
		}

		/// <summary>
		/// Select all elements
		/// </summary>
		private void SelectAll()
		{
			// Selection is set on every row that has day data, regardless of its state.
			foreach (var row in ViewModel.Data.TimesheetDataRows)
			{
				if (row.DayData != null)
				{
					row.DayData.Selected = true;
				}
			}
			StateHasChanged();
		}

		/// <summary>
		/// Select all manual days
		/// </summary>
		private void SelectAllManualDays()
		{
			foreach (var row in ViewModel.Data.TimesheetDataRows)
			{
				if (row.DayData != null)
				{
					// Only days whose working day is Manual are added to the selection; days
					// without a working day are skipped and existing selections are kept.
					if (row.DayData.WorkingDay?.DayState == WorkingDayState2.Manual)
					{
						row.DayData.Selected = true;
					}
				}
			}
			StateHasChanged();
		}

		/// <summary>
		/// Adds line in absences justificatives table
		/// </summary>
		private async Task AddAbsenceProofs()
		{
			// Absence proofs are created for one employee, so nothing happens without a selected
			// employee.
			var empl = ViewModel.GetSelectedEmployee();
			if (empl == null)
			{
				return;
			}
			// Only selected days
			var selectedDates = GetDayDataSelectedAndLastClicked().Select(o => o.Date).ToArray();
			// The dialog opens with the current company, the selected employee and the selected
			// dates preset.
			await AbsenceProofsCreationDialog.ShowWithDatesSelectionAsync(AppCommons.AppContext.IdCompany, new[] { empl.Id }, selectedDates);
		}

		/// <summary>
		/// Edits working day to update its timetable id
		/// </summary>
		private void EditWorkingDay (TimesheetDayData dayData)
		{
			// Days without a working day have nothing to edit.
			if (dayData.WorkingDay == null) return;

			WorkingDayEditDialog?.Show(dayData.WorkingDay, (DialogDataChangedResult res) =>
			{
				// The day is reloaded when the dialog reports changed data or closes with Ok.
				if (res.DataChanged || res.Result == DialogResult.Ok)
				{
					ReloadDayDataAsync(dayData.Date);
					AppCommons.ApplicationStateFacade.ShowToastDataUpdated();
				}
			});
		}

		/// <summary>
		/// Sets manual working days as not recalculated
		/// </summary>
		private void SetManualWorkingDayAsNotRecalculatedAsync (IEnumerable<TimesheetDayData> daysData)
		{
			// The confirmation asks only when a manual day has different movements or a pending
			// recalculation; otherwise res is true at once.
			ConfirmSetManualRowsAsNotRecalculated(daysData, (bool res) =>
			{
				_ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
				{
					// When the user declines, the wait block only re-renders.
					if (res)
					{
						// Only days with a manual working day can be set as not recalculated.
						foreach (var dayData in daysData.Where(o => o.IsManualWorkingDay).ToArray())
						{
							// Days are updated one at a time, then all passed days are reloaded
							// together.
							await ViewModel.SetManualWorkingDayAsNotRecalculatedAsync(dayData);
						}
						await ReloadDaysDataAsync(daysData.Select(o => o.Date).ToArray());
					}
					StateHasChanged();
				});
			});
		}

		/// <summary>
		/// Changes working day state from manual to automatic
		/// </summary>
		private void SetWorkingDayAsAutomaticAsync (IEnumerable<TimesheetDayData> daysData)
		{
			// Confirmation is required only if a manual day is among the passed days.
			ConfirmSetAutomaticRows(daysData, async (bool res) =>
			{
				await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
				{
					if (res)
					{
						// Only manual working days can go back to automatic.
						foreach (var dayData in daysData.Where(o => o.IsManualWorkingDay).ToArray())
						{
							// Each manual day is switched in turn; automatic days in the selection
							// are skipped.
							await ViewModel.SetDayAsAutomaticAsync(dayData);
						}
						await ReloadDaysDataAsync(daysData.Select(o => o.Date).ToArray());
					}
					StateHasChanged();
				});
			});
		}

		/// <summary>
		/// Changes working day state from automatic to manual
		/// </summary>
		private void SetWorkingDayAsManual (IEnumerable<TimesheetDayData> daysData)
		{
			// Confirmation is required only when the selection contains at least one automatic
			// day.
			ConfirmSetManualRows(daysData, (bool res) =>
			{
				_ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
				{
					if (res)
					{
						// Days already manual are left as they are.
						foreach (var dayData in daysData.Where(o => !o.IsManualWorkingDay).ToArray())
						{
							// Each automatic day is switched to manual in turn before all passed
							// days are reloaded.
							await ViewModel.SetDayAsManualAsync(dayData);
						}
						await ReloadDaysDataAsync(daysData.Select(o => o.Date).ToArray());
					}
					StateHasChanged();
				});
			});
		}

		/// <summary>
		/// Displays working day timetable
		/// </summary>
		private void OpenTimetable (TimesheetDayData dayData)
		{
			// A day without a working day yields 0, and only positive timetable ids are passed to
			// OnOpenTimetable.
			var idTimetable = dayData.WorkingDay?.IdTimetable ?? 0;
			if (idTimetable > 0)
			{
				OnOpenTimetable?.Invoke(idTimetable);
			}
		}
		#endregion
	}
}
