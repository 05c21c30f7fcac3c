/*
 * Holds the dialog's state and its public entry point. Callers open it with Show, which sets the
 * employee filter, the export-task mode and an optional close callback, then re-renders. OK hands
 * the export to the hosted component with the current CreateAsExportTask choice. Close hides the
 * dialog and then awaits the callback with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;


namespace Zenrinia.Spa.Views.Components.Export.Attendance.PayExport;


public partial class PayExportDialog : ComponentBase
{
	private bool CanChangeCreateAsExportTask { get; set; } = true;
	private IEnumerable<long> IncludeOnlyIdEmployees { get; set; } = Enumerable.Empty<long>();
	[Inject] private IdProviderService IdProvider { get; set; } = null!;

	private bool IsVisible { get; set; }
	private bool CreateAsExportTask { get; set; }
	private PayExportComponent PayExportComponent { get; set; } = null!;
	private Func<DialogClosedResult, Task>? _closedCallback;

	private void ConfirmDialog() => PayExportComponent.ExportPayFileAsync(CreateAsExportTask);

	private void CancelDialog() => CloseAndNotifyAsync(DialogClosedResult.Cancel);
	/// <summary>
	/// Hides first, so the callback runs after the dialog has already been removed from view.
	/// </summary>
	private async Task CloseAndNotifyAsync(DialogClosedResult result)
	{
		Hide();

		if ( _closedCallback is not null )
		{
			await _closedCallback.Invoke(result);
		}
	}
	private void Hide()
	{
		IsVisible = false;
		StateHasChanged();
	}
	/// <summary>
	/// taskEnqueueOnly forces and locks the export-task option. A later ordinary Show unlocks and
	/// clears it only if it had been locked, so a choice the user made freely survives between
	/// openings. A null filter becomes an empty sequence.
	/// </summary>
	public void Show(IEnumerable<long>? includeOnlyIdEmployees = null, bool taskEnqueueOnly = false, Func<DialogClosedResult, Task>? closedCallback = null)
	{
		IncludeOnlyIdEmployees = includeOnlyIdEmployees ?? Enumerable.Empty<long>();

		if ( taskEnqueueOnly )
		{
			CreateAsExportTask = true;
			CanChangeCreateAsExportTask = false;
		}
		else if ( !CanChangeCreateAsExportTask )
		{
			CreateAsExportTask = false;
			CanChangeCreateAsExportTask = true;
		}

		_closedCallback = closedCallback;
		IsVisible = true;
		StateHasChanged();
	}
}
