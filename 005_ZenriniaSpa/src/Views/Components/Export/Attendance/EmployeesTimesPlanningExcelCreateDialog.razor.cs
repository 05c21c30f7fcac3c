/*
 * A month-and-year dialog that exports an Excel file of planned times for a set of employees. Show
 * stores the employee ids and close callback, replaces the model, resets the ids and makes the
 * dialog visible. The next render then focuses the month input. Confirming validates the form,
 * asks the attendance export RPC for a file ticket and downloads it under a localized name.
 * Confirm and cancel both hide the dialog through CloseAndNotifyAsync, which hands the result and
 * ticket to the caller's callback.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.Export.Attendance;
using Zenrinia.Spa.Rpc.Export.AttendanceFileExport;
using Zenrinia.Spa.Rpc.Export.AttendanceFileExport.Data;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Export.Attendance
{
	public partial class EmployeesTimesPlanningExcelCreateDialog : ComponentBase
	{
		private Func<DialogResult, string, Task> _closeCallback;
		/// <summary>
		/// Cleared by Show and set on the next render, so the month input is focused once per
		/// opening rather than on every re-render.
		/// </summary>
		private bool _defaultFocusSet;
		/// <summary>
		/// Ticket of the last generated file, passed to the close callback; Show does not clear it.
		/// </summary>
		private string _ticketResult;
		/// <summary>
		/// Employees to export, replaced on each Show.
		/// </summary>
		private IEnumerable<long> _idEmployees = Enumerable.Empty<long>();

		[Inject]
		private IAppCommonsService Commons { get; set; }

		[Inject]
		private IdProviderService IdProvider { get; set; }

		[Inject]
		private IAttendanceFileExportRpc AttendanceFileExportRpc { get; set; }

		[Inject]
		private ICommonsJsInterop CommonsJs { get; set; }

		[Inject]
		private IUrlService UrlService { get; set; }

		private bool IsVisible { get; set; }

		private AsFluentValidator Validator { get; set; }

		private EmployeesTimesPlanningExcelCreateDialogModel Model { get; set; } = new();

		protected override void OnAfterRender(bool firstRender)
		{
			base.OnAfterRender(firstRender);
			if (!this._defaultFocusSet)
			{
				this._defaultFocusSet = true;
				// Prefixing "#" turns the generated id into a CSS id selector; Show resets
				// IdProvider so the id matches the freshly rendered input.
				this.CommonsJs.FocusInputFromBlazor("#" + this.IdProvider.GetId("month"), false);
			}
		}

		#region event handlers

		private async void ConfirmDialog()
		{
			// An invalid form keeps the dialog open and sends no request.
			if (!this.Validator.Context.Validate())
			{
				return;
			}

			// Cleared first so that, if the wrapped export never assigns a ticket, no download
			// starts, though the dialog still closes with Ok.
			this._ticketResult = null;
			await this.Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
			{
				this._ticketResult = await this.GenerateExcelFileAsync();
			});

			// The resource pattern receives the localized month name and the year.
			var fileName = string.Format(MainStrings.FileName_EmployeesTimesPlanningExcel, UtilLocalization.GetMonthName(this.Model.Month), this.Model.Year);
			if (this._ticketResult != null)
			{
				this.UrlService.DownloadFileWithName(this._ticketResult, fileName);
			}

			this.CloseAndNotifyAsync(DialogResult.Ok);
		}

		private async Task<string> GenerateExcelFileAsync()
		{
			CreateEmployeesTimesPlanningExcelFileResult result;
			result = await this.AttendanceFileExportRpc.CreateEmployeesTimesPlanningExcelFileAsync(this.Commons.AppContext.IdCompaniesGroup, this.Model.Year, this.Model.Month, this._idEmployees);
			this._ticketResult = result.Ticket;

			return result.Ticket;
		}

		private void CancelDialog()
		{
			this.Validator.Context.IsModified();

			this.CloseAndNotifyAsync(DialogResult.Cancel);
		}

		private async Task CloseAndNotifyAsync(DialogResult result)
		{
			this.Hide();

			// If the user has closed has set a return value callback ($model) then it is invoked.
			if (this._closeCallback != null)
			{
				await this._closeCallback(result, this._ticketResult);
			}
		}

		#endregion event handlers

		/// <summary>
		/// Destroys the dialog, so the user cannot see it .
		/// </summary>
		private void Hide()
		{
			// Hide the dialog, the page is not reloaded, so we must call to the render process.
			this.IsVisible = false;
			this.StateHasChanged();
		}

		/// <summary>
		/// Shows the dialog form.
		/// </summary>
		public void Show(IEnumerable<long> idEmployees, Func<DialogResult, string, Task> closeCallback = null)
		{
			this._defaultFocusSet = false;
			this._idEmployees = idEmployees;
			this.IdProvider.Reset();
			// A new model discards the month and year entered in a previous opening.
			this.Model = new();
			this._closeCallback = closeCallback;
			this.IsVisible = true;
			this.StateHasChanged();
		}
	}
}
