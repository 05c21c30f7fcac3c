/*
 * Runs a Blazor dialog for editing one employee. Show can build an audit-change tracker from the
 * company HR configuration, then fills the model's option lists, and makes the dialog visible only
 * after both succeed. Confirming validates the form, asks the user about certain dismissal-date
 * changes, applies the edits to the employee, asks for an audit-trail note when the tracker
 * requires one, and saves the employee and then its attendance terminals. Both saving and
 * cancelling end in CloseAndNotify, which hides the dialog and passes the employee to the callback
 * given to Show. Callback-based global dialogs are turned into awaitable tasks with
 * TaskCompletionSource so the confirm flow can run step by step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Helpers.AuditTrail;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.Rpc.Companies.EmployeeClockingTerminal;
using Zenrinia.Spa.Rpc.Jobs.Job;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Accesses;
using Zenrinia.Spa.State.AccessesTmc;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.State.Recalculations;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Application.Dialogs;
using Zenrinia.Spa.Views.Components.Companies.EmployeeFamilyMembers;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Gallerio.Zenrinia.DomainModel.Accesses;

namespace Zenrinia.Spa.Views.Components.Companies.Employees
{

	public partial class EmployeeEditDialog : ComponentBase
	{

		#region Injected services

		/// <summary>
		/// The shared-state services supply the lookup lists and the employee entity, while the Rpc
		/// services read and write data tied to one employee.
		/// </summary>
		[Inject] private IAppCommonsService AppCommons { get; set; } = null!;
		[Inject] private IdProviderService IdProvider { get; set; } = null!;
		[Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;
		[Inject] private EmployeesTreeNodesSharedStateService EmployeesTreeNodesState { get; set; } = null!;
		[Inject] private EmployeesSharedStateService EmployeesState { get; set; } = null!;
		[Inject] private QualificationsSharedStateService QualificationsState { get; set; } = null!;
		[Inject] private EmployeeTasksSharedStateService EmployeeTasksState { get; set; } = null!;
		[Inject] private EmployeeCompetencesSharedStateService EmployeeCompetencesState { get; set; } = null!;
		[Inject] private EmployeeLevelsSharedStateService EmployeeLevelsState { get; set; } = null!;
		[Inject] private ContractTypesSharedStateService ContractTypesState { get; set; } = null!;
		[Inject] private CostCentersSharedStateService CostCentersState { get; set; } = null!;
		[Inject] private AccessProfilesSharedStateService AccessProfilesState { get; set; } = null!;
		[Inject] private TmcAccessProfilesSharedStateService TmcAccessProfilesState { get; set; } = null!;
		[Inject] private RecalculationProfilesSharedStateService RecalculationProfilesState { get; set; } = null!;
		[Inject] private ReclassificationSchemasSharedStateService ReclassificationSchemasState { get; set; } = null!;
		[Inject] private TimeProfilesSharedStateService TimeProfilesState { get; set; } = null!;
		[Inject] private GlobalDialogsStateService GlobalDialogsState { get; set; } = null!;
		[Inject] private CountriesStateService CountriesState { get; set; } = null!;
		[Inject] private ClockingTerminalsSharedStateService ClockingTerminalsState { get; set; } = null!;

		[Inject] private IEmployeeClockingTerminalRpc EmployeeClockingTerminalRpc { get; set; } = null!;
		[Inject] private IJobRpc JobRpc { get; set; } = null!;
		[Inject] private IEmployeeRpc EmployeeRpc { get; set; } = null!;
		[Inject] private CompanyHRConfigurationSharedStateService CompanyHRConfigurationState { get; set; } = null!;

		#endregion

		/// <summary>
		/// Set true only at the end of a successful Show and cleared by Hide.
		/// </summary>
		private bool IsVisible { get; set; }
		private AttachmentsManagementDialog? AttachmentsManagementDialog { get; set; }
		private PasswordEditDialog? PasswordEditDialog { get; set; }
		private EmployeeFamilyMembersDialog? EmployeeFamilyMembersDialog { get; set; }
		private AsFluentValidator? Validator { get; set; }
		/// <summary>
		/// Assigned only after the model's lists have loaded, so a failed Show leaves the earlier
		/// callback in place; CloseAndNotify invokes it.
		/// </summary>
		private Action<DialogClosedResult, Employee2?>? _closedCallback;

		private NoteEditDialog? NoteEditDialog { get; set; }
		/// <summary>
		/// Show resets this so the first render after each opening focuses the last-name input
		/// once, and later re-renders leave the focus alone.
		/// </summary>
		private bool _defaultFocusSet = false;

		protected override void OnAfterRender(bool firstRender)
		{
			base.OnAfterRender(firstRender);
			if (!_defaultFocusSet)
			{
				_defaultFocusSet = true;
				CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("last-name"), true);
			}
		}
		/// <summary>
		/// Opens the password dialog with the current portal password. Only an Ok result replaces
		/// it, and StateHasChanged is called because the callback comes from the other dialog and
		/// not from an event of this component.
		/// </summary>
		private void EditPasswordButtonClicked()
		{
			PasswordEditDialog?.Show(Model.Employee.PortalPassword, null, (res, pwd) =>
			{
				if (res == Views.Components.Dialogs.DialogResult.Ok)
				{
					Model.Employee.PortalPassword = pwd;
					StateHasChanged();
				}
			});
		}
		/// <summary>
		/// Clears the portal password on the model's employee only; nothing is stored until the
		/// dialog is confirmed.
		/// </summary>
		private void RemovePasswordButtonClicked()
		{
			Model.Employee.PortalPassword = string.Empty;
		}
		/// <summary>
		/// Family members need a stored employee, so the button does nothing while the model is a
		/// new entity.
		/// </summary>
		private void HandleFamilyMemberButtonClicked()
		{
			if (Model.IsNewEntity)
			{
				return;
			}
			EmployeeFamilyMembersDialog?.Show(Model.Employee);
		}
		/// <summary>
		/// Also does nothing for a new entity. Attachments are keyed by the employee id as text,
		/// and the message names the employee after the AppStrings.Employee text, with the full
		/// name in single quotes.
		/// </summary>
		private async void HandleAttachmentsButtonClicked()
		{
			if (Model.IsNewEntity)
			{
				return;
			}
			var messageTarget = AppStrings.Employee + " '" + Model.Employee.GetFullName() + "'";
			await AttachmentsManagementDialog.ShowAsync(AppCommons.AppContext.IdDomain, AppCommons.AppContext.IdCompany, AppCommons.AppContext.IdCompaniesGroup, Model.Employee.Id.ToString(), Gallerio.Zenrinia.DomainModel.Application.AttachmentTargetType.Employee, messageTarget);
		}
		/// <summary>
		/// Each step awaits the one before it, so a failed validation or a declined dismissal
		/// confirmation stops before any edit is applied to the employee.
		/// </summary>
		private async void ConfirmDialog()
		{
			var validated = await Validator!.ValidateAsync();
			if (!validated) { return; }

			var checkResult = await CheckDismissalDateChangedAndAskConfirmAsync();
			if (checkResult.CanSave == false) { return; }

			if (checkResult.DismissalDateIsChanged)
			{
				// The user must close the archival notice before saving goes on.
				await ShowEmployeeDataArchivalMessageAsync();
			}

			// The edited values are copied onto Model.Employee before DetectChanges, so the
			// tracker compares them with the state recorded by ResetChanges in Show.
			AppCommons.ApplicationStateFacade.RunAndCatch(() =>
			{
				Model.ApplyChangesToEmployee();
				_changesAuditingHelper!.DetectChanges(Model.Employee, false);
			}
			);

			// When the detected changes need a note, saving waits for the note dialog and is
			// skipped unless it closes with Ok; the note text becomes the audit-trail comment.
			if (_changesAuditingHelper!.SavingChangesRequireAuditTrailComment)
			{
				NoteEditDialog?.ShowForAuditTrailNote((res, value) =>
				{
					if (res != Views.Components.Dialogs.DialogResult.Ok) return;
					SaveEmployeesDataAndClose(value);
				});
			}
			else
			{
				SaveEmployeesDataAndClose();
			}

			// Runs as soon as the save has started or the note dialog has opened, without waiting
			// for either one to finish.
			EmployeesTreeNodesState.AddOrUpdateEmployeesInCacheAsync(new[] { Model.Employee });
		}

		/// <summary>
		/// The returned task completes only when the user closes the info message.
		/// </summary>
		private Task ShowEmployeeDataArchivalMessageAsync()
		{
			var tcs = new TaskCompletionSource();
			AppCommons.GlobalDialogsState.ShowInfo(MainStrings.EmployeeEditDialog_HistoricDataWillBeStored, MainStrings.EmployeeEditDialog_HistoricDataWillBeStoredTitle, () => tcs.SetResult());
			return tcs.Task;
		}

		/// <summary>
		/// Saving needs no question when there is no dismissal date, or when a date already existed
		/// and the new one is the same or later. Setting a date where none existed, or moving it
		/// earlier, asks the user. For example, a date moved from day 20 to day 15 asks, and a date
		/// moved from day 15 to day 20 saves.
		/// </summary>
		private Task<CheckDismissalDateChangedResult> CheckDismissalDateChangedAndAskConfirmAsync()
		{
			var dismissalDateBeforeEdit = Model.DismissalDateBeforeEdit;
			var employeeDismissalDate = Model.Employee.DismissalDate;

			// Any difference counts, including clearing the date, which still saves without a
			// question but triggers the archival notice.
			var result = new CheckDismissalDateChangedResult { DismissalDateIsChanged = dismissalDateBeforeEdit != employeeDismissalDate };

			// No existe fecha de baja, siempre se puede grabar
			if (employeeDismissalDate.IsZeroDate())
			{
				result.CanSave = true;
				return Task.FromResult(result);
			}
			if (!dismissalDateBeforeEdit.IsZeroDate() && dismissalDateBeforeEdit <= employeeDismissalDate)
			{
				result.CanSave = true;
				return Task.FromResult(result);
			}

			// Both confirm callbacks complete the same result object, so the caller's await
			// resumes with the user's answer.
			var tcs = new TaskCompletionSource<CheckDismissalDateChangedResult>();

			AppCommons.GlobalDialogsState.ShowConfirm(MainStrings.EmployeesGridComponent_DismissalDateChangeConfirmMessage,
				() =>
				{
					result.CanSave = true;
					tcs.SetResult(result);
				},
				() =>
				{
					result.CanSave = false;
					tcs.SetResult(result);
				});
			return tcs.Task;
		}
		/// <summary>
		/// Saves the employee first and then its terminals, using the id returned by the save
		/// rather than the one on Model.Employee.
		/// </summary>
		private async void SaveEmployeesDataAndClose(string? auditTrailComment = null)
		{
			async Task InternalSave()
			{
				var updatedObject = await EmployeesState.SaveEntityAsync(Model.Employee, auditTrailComment);
				// Only ids of terminals that are checked (Active) are sent.
				var employeeClockingTerminalsIdToSave = Model.EmployeeClockingTerminals.Where(o => o.Active).Select(o => o.ValueAsLong).ToArray();
				await EmployeeClockingTerminalRpc.SaveEmployeeClockingTerminalsAsync(updatedObject.Id, employeeClockingTerminalsIdToSave);
			}
			// Null means success. A returned exception leaves the dialog open with the user's
			// edits and skips the callback.
			var ex = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, InternalSave);
			if (ex != null) return;
			CloseAndNotify(DialogClosedResult.Saved);
		}
		/// <summary>
		/// Closes at once when the validator context reports no modification. Otherwise the
		/// unsaved-changes prompt closes the dialog only if the user confirms.
		/// </summary>
		private void CancelDialog()
		{
			if (!Validator!.Context.IsModified())
			{
				CloseAndNotify(DialogClosedResult.Cancel);
				return;
			}
			GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
		}
		/// <summary>
		/// Passes Model.Employee for both Saved and Cancel results.
		/// </summary>
		private void CloseAndNotify(DialogClosedResult result)
		{
			Hide();
			_closedCallback?.Invoke(result, Model.Employee);
		}

		private void Hide()
		{
			IsVisible = false;
			StateHasChanged();
		}

		/// <summary>
		/// Loads each option list one after another; an exception from any of them reaches the
		/// RunWaitAndCatchAsync in Show, and the dialog is not opened.
		/// </summary>
		private async Task SetupModelAsync(long idEmployee)
		{
			// Access profiles
			var accessProfiles = await AccessProfilesState.GetEntitiesAsync();
			Model.AccessProfiles = accessProfiles.ToValueLabels();

			var tmcAccessProfiles = await TmcAccessProfilesState.GetEntitiesAsync();
			Model.TmcAccessProfiles = tmcAccessProfiles.ToValueLabels();

			// Contract types
			var contractTypes = await ContractTypesState.GetEntitiesAsync();
			Model.ContractTypes = contractTypes.ToValueLabels();

			// Cost centers
			var costCenters = await CostCentersState.GetEntitiesAsync();
			Model.CostCenters = costCenters.ToValueLabels();

			// Competences
			var competences = await EmployeeCompetencesState.GetEntitiesAsync();
			Model.EmployeeCompetences = competences.ToValueLabels();

			// Employee levels
			var levels = await EmployeeLevelsState.GetEntitiesAsync();
			Model.EmployeeLevels = levels.ToValueLabels();

			// Employee tasks
			var employeeTasks = await EmployeeTasksState.GetEntitiesAsync();
			Model.EmployeeTasks = employeeTasks.ToValueLabels();

			// Qualifications
			var qualifications = await QualificationsState.GetEntitiesAsync();
			Model.Qualifications = qualifications.ToValueLabels();

			// Recalculation profile
			var recalculationProfiles = await RecalculationProfilesState.GetEntitiesAsync();
			Model.RecalculationProfiles = recalculationProfiles.ToValueLabels();

			// Reclassification schema
			var reclassificationSchemas = await ReclassificationSchemasState.GetEntitiesAsync();
			Model.ReclassificationSchemas = reclassificationSchemas.ToValueLabels();

			// Time profiles
			var timeProfiles = await TimeProfilesState.GetEntitiesAsync();
			Model.TimeProfiles = timeProfiles.ToValueLabels();

			// Countries
			Model.Countries = await CountriesState.GetCountriesAsync();

			// Linking employees
			var groupWithEmployees = await EmployeeRpc.GetLinkableEmployeesAsync(AppCommons.AppContext.IdCompany, AppCommons.AppContext.IdCompaniesGroup);
			var linkableEmployees = new List<LongValueLabel>();
			foreach (var company in groupWithEmployees.Keys)
			{
				foreach (var employee in groupWithEmployees[company])
				{
					// Each label is the company name, " > ", and the employee's last-first name.
					// Sorting by that label therefore groups the entries by company.
					linkableEmployees.Add(new LongValueLabel(employee.Id, company.Name + " > " + employee.GetLastFirstName()));
				}
			}
			Model.LinkableEmployees = linkableEmployees.OrderBy(o => o.Label).ToArray();

			// Clocking terminals
			var attendanceTerminals = await ClockingTerminalsState.GetEntitiesAsync();
			// Only attendance-type terminals are offered, each keeping its entity as the Tag for
			// now.
			var attendanceTerminalsValueLabelItems = attendanceTerminals.Where(o => o.TerminalType == ClockingTerminalType2.Attendance).ToValueLabels().Select(o => new ValueLabelItem(o.Value!, o.Label, o.Tag)).ToArray();
			// A non-positive id means an employee not yet stored, so no terminal is marked and no
			// jobs are loaded.
			if (idEmployee > 0)
			{
				var employeeClockingTerminals = await EmployeeClockingTerminalRpc.GetEmployeeClockingTerminalsAsync(idEmployee);
				foreach (var emplyeeAttTerminal in employeeClockingTerminals)
				{
					foreach (var terminal in attendanceTerminalsValueLabelItems)
					{
						// A terminal is marked when its value matches a terminal assigned to the
						// employee. Assigned ids with no matching attendance terminal are ignored.
						if (terminal.ValueAsLong == emplyeeAttTerminal.IdClockingTerminal)
						{
							terminal.Active = true;
						}
					}
				}

				// Assignable jobs and subjobs
				if (AppCommons.AppContext.License.HasJobModule)
				{
					var jobsResult = await JobRpc.GetEmployeeDeafultAssignableJobsAsync(idEmployee);
					Model.AssignableJobs = jobsResult.Jobs.ToValueLabels();
					// Sub-jobs are sorted by label before grouping, so each parent's array keeps
					// that order. Each group is keyed by the sub-job's IdParent.
					Model.AssignableSubJobsByIdParent = jobsResult.SubJobs.ToValueLabels().OrderBy(o => o.Label).GroupBy(o => o.GetTag<Job2>().IdParent!.Value).ToDictionary(o => o.Key, o => o.ToArray() as IEnumerable<LongValueLabel>);
				}
			}
			// Rebuilt as new items that carry only value, label and Active, without the Tag.
			Model.EmployeeClockingTerminals = attendanceTerminalsValueLabelItems.Select(o => new ValueLabelItem(o.Value, o.Label, o.Active)).ToArray();
			Model.HasJobModule = AppCommons.AppContext.License.HasJobModule;
		}
		/// <summary>
		/// Opens without a closed callback, and does nothing when no employee is found for the id.
		/// </summary>
		public async void Show(long idEmployee)
		{
			var employee = await EmployeesState.GetEntityAsync(idEmployee);
			if (employee == null) { return; }
			Show(employee);
		}
		public async void Show(Employee2 employee, Action<DialogClosedResult, Employee2?>? closedCallback = null)
		{
			// Focus and generated ids are reset at the start of each opening, before anything
			// renders.
			_defaultFocusSet = false;
			IdProvider.Reset();
			// The audit tracker is built only with the HR module, and ResetChanges records the
			// employee's state before any edit.
			if (AppCommons.AppContext.License.HasHRModule)
			{
				// None stored yet: no comment is required.
				var hrConfig = await CompanyHRConfigurationState.GetEntityAsync(0, false) ?? new Gallerio.Zenrinia.DomainModel.HR.CompanyHRConfiguration();
				_changesAuditingHelper = new EntityChangesAuditingHelper<Employee2>(hrConfig, Gallerio.Zenrinia.DomainModel.Application.AuditObjectType.Employee);
				_changesAuditingHelper.ResetChanges(employee);
			}
			// A new model is built for each opening so lists and edits from an earlier opening do
			// not carry over.
			Model = new EmployeeEditDialogModel(employee);
			// A failed load is shown as an error and the dialog stays shut, as saving without the
			// lists would send an empty terminal set and clear the employee's stored terminals.
			if (await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, () => SetupModelAsync(employee.Id)) != null)
				return;
			// The callback, visibility and render are set only once the lists have loaded.
			_closedCallback = closedCallback;
			IsVisible = true;
			StateHasChanged();
		}
	}
}
