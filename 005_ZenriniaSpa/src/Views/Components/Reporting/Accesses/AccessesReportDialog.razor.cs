/*
 * Builds a Blazor dialog that collects the settings for an accesses report and requests it over
 * RPC. The settings are a date range, an access-state filter and checked employees and terminals.
 * Show loads employees from the shared state into a fresh model and then makes the dialog visible.
 * Changing either date makes the model recompute which employees are active in that period, keep
 * the checks of those still shown, and call DataUpdated so the component re-renders. ConfirmDialog
 * validates, sends the request, then hides the dialog and awaits the callback passed to Show.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data.Reporting;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Reporting.AccessesReport;
using Zenrinia.Spa.Rpc.Reporting.AccessesReport.Data;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Reporting.Accesses
{
	public class AccessesReportDialogModel
	{
		private DateTime _fromDate;
		private DateTime _toDate;

		public Action? DataUpdated { get; set; }

		public DateTime FromDate
		{
			get => _fromDate;
			set
			{
				// Recomputing only on a real change avoids rebuilding the list and re-rendering
				// when a binding writes back the same date.
				if (value != _fromDate)
				{
					_fromDate = value;
					UpdateVisibleEmployees();
				}
			}
		}
		public DateTime ToDate
		{
			get => _toDate;
			set
			{
				if (value != _toDate)
				{
					_toDate = value;
					UpdateVisibleEmployees();
				}
			}
		}

		public IEnumerable<ValueLabelItem> AccessStates { get; } = AppEnums.EmployeeAccessState.Values;
		public ClockingAccessStateForReport AccessStateSelection { get; set; } = ClockingAccessStateForReport.AllAccesses;
		public bool CreateAsPrintingTask { get; set; }
		/// <summary>
		/// Must be assigned before either date changes, because UpdateVisibleEmployees enumerates
		/// it and casts every Tag to Employee2.
		/// </summary>
		public IEnumerable<ValueLabelItem> AllEmployees { get; set; } = null!;
		/// <summary>
		/// The Active flag on these items is the checked state that ConfirmDialog and
		/// IsOkButtonEnabled read.
		/// </summary>
		public IEnumerable<ValueLabelItem> VisibleEmployees { get; set; } = Array.Empty<ValueLabelItem>();
		/// <summary>
		/// ConfirmDialog casts each Value here to string, so the Value of any entry added here must
		/// be a string.
		/// </summary>
		public IEnumerable<ValueLabelItem> Terminals { get; } = new ValueLabelItem[] {
			new(Terminal.NativeTerminal.Id, string.Empty),
			new(Terminal.PayrollCheckTerminal.Id, "EHIN")
		};

		/// <summary>
		/// Snapshots the checked ids, clears every item, filters by period and re-checks only the
		/// retained items. Example: visible {1 checked, 2 checked} and a period that excludes 2
		/// gives visible {1 checked}; if 2 later reappears, it comes back unchecked.
		/// </summary>
		public void UpdateVisibleEmployees()
		{
			long[] activeEmployeeIds = VisibleEmployees.Where(o => o.Active).Select(o => o.ValueAsLong).ToArray();

			foreach (ValueLabelItem employee in AllEmployees)
			{
				// Items are shared between both lists, so clearing all of them keeps hidden
				// employees from carrying a stale check into the request.
				employee.Active = false;
			}

			ValueLabelItem[] visibleEmployees = AllEmployees.Where(o => ((Employee2)o.Tag!).IsCurrentlyActiveInPeriod(FromDate, ToDate)).ToArray();
			foreach (ValueLabelItem employee in visibleEmployees)
			{
				employee.Active = activeEmployeeIds.Contains(employee.ValueAsLong);
			}

			VisibleEmployees = visibleEmployees;

			DataUpdated?.Invoke();
		}
	}

	public partial class AccessesReportDialog : ComponentBase
	{
		private Func<DialogClosedResult, Task>? _closedCallback;
		private bool _mustSelectEmployees;

		[Inject] private IAppCommonsService Commons { set; get; } = null!;
		[Inject] private IdProviderService IdProvider { get; set; } = null!;
		[Inject] private IAccessesReportRpc AccessesReportRpc { get; set; } = null!;
		[Inject] private IUrlService UrlService { get; set; } = null!;
		[Inject] private EmployeesSharedStateService EmployeesState { get; set; } = null!;

		private AccessesReportDialogModel Model { get; set; } = new();

		private bool IsVisible { get; set; }
		private AsFluentValidator Validator { get; set; } = null!;
		private AsCheckedList EmployeesCheckedList { get; set; } = null!;
		private AsCheckedList TerminalsCheckedList { get; set; } = null!;

		/// <summary>
		/// Only a dialog opened for a given set of employees demands at least one checked visible
		/// employee; otherwise OK stays enabled.
		/// </summary>
		private bool IsOkButtonEnabled => !_mustSelectEmployees || Model.VisibleEmployees.Any(o => o.Active);

		private void HandleEmployeeListSelectionChanged()
			=> StateHasChanged();

		private async void ConfirmDialog()
		{
			if (!Validator.Context.Validate())
			{
				return;
			}

			// A non-null error means the wrapped work failed, and the early return below then
			// leaves the dialog open.
			var error = await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
			{
				var args = new PrintAccessesReportArgs
				{
					IdCompany = Commons.AppContext.IdCompany,
					LimitToIdEmployees = Array.Empty<long>(),
					LimitToTerminalIds = Array.Empty<string>(),
					FromDate = Model.FromDate,
					ToDate = Model.ToDate
				};

				// AllAccesses matches no case, so IncludeStates is sent as an empty list.
				var acceptedAccesses = new List<AccessState2>();
				switch (Model.AccessStateSelection)
				{
					case ClockingAccessStateForReport.Denied:
						acceptedAccesses.Add(AccessState2.Denied);
						break;
					case ClockingAccessStateForReport.Accepted:
						acceptedAccesses.Add(AccessState2.Approved);
						break;
				}
				args.IncludeStates = acceptedAccesses;

				// These assignments replace the empty arrays set above; nothing checked yields
				// empty arrays.
				args.LimitToIdEmployees = Model.VisibleEmployees.Where(o => o.Active).Select(o => o.ValueAsLong).ToArray();
				args.LimitToTerminalIds = Model.Terminals.Where(o => o.Active).Select(o => (string)o.Value).ToArray();

				ReportCreationResult result = await AccessesReportRpc.PrintAccessesReportAsync(args);

				// The server's result decides between queuing a print and opening the report by
				// its id.
				if (result.CreateAsPrintingTask)
				{
					Commons.ApplicationStateFacade.ShowToastPrintingSentToQueue();
				}
				else
				{
					UrlService.OpenReportWindow(result.ReportId);
				}
			});

			if (error != null)
			{
				return;
			}

			await CloseAndNotifyAsync(DialogClosedResult.Saved);
		}

		private void CancelDialog()
			=> CloseAndNotifyAsync(DialogClosedResult.Cancel);

		private void HandleSelectAllNoneEmployeesButtonClicked()
		{
			EmployeesCheckedList.ToggleSelection();
			StateHasChanged();
		}
		/// <summary>
		/// Unlike the employee toggle, no re-render is requested, since terminal checks do not feed
		/// IsOkButtonEnabled.
		/// </summary>
		private void HandleSelectAllNoneTerminalsButtonClicked()
			=> TerminalsCheckedList.ToggleSelection();

		private void HandleModelDataUpdated()

			=> StateHasChanged();

		/// <summary>
		/// The dialog is hidden before the callback is awaited, so it closes even if the callback
		/// takes time.
		/// </summary>
		private async Task CloseAndNotifyAsync(DialogClosedResult result)
		{
			Hide();
			if (_closedCallback != null)
			{
				await _closedCallback(result);
			}
		}

		private void Hide()
		{
			IsVisible = false;
			StateHasChanged();
		}

		private async Task LoadModelDataAsync(IEnumerable<long>? idEmployeesOnly)
		{
			bool preselectEmployees = false;
			IReadOnlyList<Employee2> employees = await EmployeesState.GetEntitiesAsync();
			// Null or empty input shows all employees unchecked. A non-empty input restricts the
			// list to those ids, pre-checks them and requires a selection.
			if (idEmployeesOnly?.Any() == true)
			{
				preselectEmployees = true;
				_mustSelectEmployees = true;
				employees = employees.Where(o => idEmployeesOnly.Contains(o.Id)).ToArray();
			}
			// Rebuilds each item with Active set to preselectEmployees while keeping the Employee2
			// in Tag.
			ValueLabelItem[] employeeValueLabels = employees.ToValueLabels(false).Select(o => new ValueLabelItem(o.Value, o.Label, preselectEmployees, o.Tag)).ToArray();

			foreach (ValueLabelItem valueLabel in employeeValueLabels)
			{
				var employee = (Employee2)valueLabel.Tag!;
				if (!UtilDateTime.IsEmptyDate(employee.DismissalDate))
				{
					string exitSuffix = $" ({AppStrings.Commons_EmployeeExit} {UtilFormat.Date(employee.DismissalDate)})";
					valueLabel.Label += exitSuffix;
				}
			}

			// Passing the same array as the visible list lets the UpdateVisibleEmployees call
			// below treat the pre-checked items as the selection to keep after filtering.
			Model = new AccessesReportDialogModel
			{
				AllEmployees = employeeValueLabels,
				VisibleEmployees = employeeValueLabels,
				DataUpdated = HandleModelDataUpdated
			};
			Model.UpdateVisibleEmployees();
		}

		public async void Show(IEnumerable<long>? idEmployeesOnly = null, Func<DialogClosedResult, Task>? closedCallback = null)
		{
			// The id provider is reset before the model is rebuilt. The callback is stored only
			// after loading completes.
			IdProvider.Reset();

			await LoadModelDataAsync(idEmployeesOnly);

			_closedCallback = closedCallback;
			IsVisible = true;
			StateHasChanged();
		}

	}
}
