/*
 * Runs a modal dialog that assigns one course, with its sessions, to one or more employees, and
 * can also renew an existing employee course. Show resets the element ids and the focus flag,
 * loads the courses, and builds a new model. When renewing, it preselects the matching course. It
 * then sets the title and makes the dialog visible. Confirm validates the form and sends the
 * assignment inside the application's wait-and-catch wrapper. Only on success does it hide the
 * dialog and pass the returned records to Closed.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.HR.EmployeeCourses;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.Model;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeCourses.EmployeeCourseAssign;

public partial class EmployeeCourseAssignDialog
{
	private EmployeeCourseAssignDialogModel Model { get; set; } = new();
	private string TitleSpecification { get; set; } = string.Empty;

	[Inject]
	private IAppCommonsService AppCommons { get; set; } = default!;
	[Inject]
	private IdProviderService IdProvider { get; set; } = default!;
	[Inject]
	private ICommonsJsInterop CommonsJs { get; set; } = default!;
	[Inject]
	private IEmployeeCourseRpc EmployeeCourseRpc { get; set; } = default!;
	[Inject]
	private EmployeesSharedStateService EmployeesState { get; set; } = default!;
	[Inject]
	private CoursesSharedStateService CoursesState { get; set; } = default!;

	[Parameter]
	public Action<DialogClosedResult, IEnumerable<EmployeeCourse2>>? Closed { get; set; }

	private bool IsVisible { get; set; } = false;
	private AsFluentValidator Validator { get; set; } = default!;

	/// <summary>
	/// Show clears this flag, so focus moves to the course input once per opening, on the first
	/// render after Show.
	/// </summary>
	private bool _defaultFocusSet;

	protected override void OnAfterRender(bool firstRender)
	{
		base.OnAfterRender(firstRender);

		if (!_defaultFocusSet)
		{
			_defaultFocusSet = true;
			CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("course")}");
		}
	}

	private async void ConfirmDialog()
	{
		if (!Validator.Context.Validate()) { return; }

		// Stays empty if the call fails, but in that case the dialog returns before reaching
		// CloseAndNotify.
		var results = Enumerable.Empty<EmployeeCourse2>();

		var runExceptionHandled = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
			RequestedOperationType.Processing,
			async () =>
			{
				results = await AssignCoursesAsync();
			}
		);

		// A non-null result means an exception was caught and handled, so the dialog stays open
		// with its data intact.
		if (runExceptionHandled != null) { return; }

		CloseAndNotify(DialogClosedResult.Saved, results);
	}

	private void CancelDialog()
	{
		// Only a modified form asks the user to confirm losing changes before closing.
		if (!Validator.Context.IsModified())
		{
			CloseAndNotify(DialogClosedResult.Cancel);
			return;
		}

		AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
			() => CloseAndNotify(DialogClosedResult.Cancel)
		);
	}

	private async Task<IEnumerable<EmployeeCourse2>> AssignCoursesAsync()
	{
		// The sessions are copied so that setting negative ids to 0 changes only what is sent, not
		// the sessions held in the form's model.
		var sessions = Model.Sessions
			.Select(o => o.ShallowCopy())
			.ToArray();

		foreach (var session in sessions)
		{
			if (session.Id < 0) { session.Id = 0; }
		}

		return await EmployeeCourseRpc.AssignEmployeeCourseAsync(
			Model.IdEmployees,
			Model.CourseModel,
			sessions,
			Model.IdEmployeeCourseToRenew
		);
	}

	private void CloseAndNotify(DialogClosedResult result, IEnumerable<EmployeeCourse2>? employeeCoursesAssigned = default)
	{
		Hide();
		// Closed always receives a non-null sequence, which is empty on cancel.
		Closed?.Invoke(result, employeeCoursesAssigned ?? Enumerable.Empty<EmployeeCourse2>());
	}

	private void Hide()
	{
		IsVisible = false;
		StateHasChanged();
	}

	public async void Show(IEnumerable<long> idEmployees, long? idEmployeeCourseToRenew = null)
	{
		_defaultFocusSet = false;
		TitleSpecification = string.Empty;

		IdProvider.Reset();
		var courses = await CoursesState.GetEntitiesAsync();

		Model = new EmployeeCourseAssignDialogModel(idEmployees, courses)
		{
			IdEmployeeCourseToRenew = idEmployeeCourseToRenew
		};

		//When the employee is asked to update the course
		if (idEmployeeCourseToRenew != default)
		{
			// If the course to renew cannot be loaded, this throws, and the dialog is never shown.
			var courseToRenew = await EmployeeCourseRpc.GetEmployeeCourseAsync((long)idEmployeeCourseToRenew)
				?? throw new InvalidOperationException("Employee course to renew not found.");

			// Courses are matched by name, ignoring case. If none matches, no course is
			// preselected.
			var currentCourse = courses
				.Where(o => o.Name.ToLower() == courseToRenew.Name.ToLower())
				.FirstOrDefault();

			if (currentCourse != default)
			{
				Model.IdSelectedCourse = currentCourse.Id;
			}
		}

		//Get title for single
		if (idEmployees.Count() == 1)
		{
			var employee = await EmployeesState.GetEntityAsync(idEmployees.Single());
			TitleSpecification = employee.GetEntityDescription();
		}
		else
		{
			// For example, three selected ids format the count message with 3.
			TitleSpecification = string.Format(AppStrings.Commons_EmployeesCountSelected, idEmployees.Count());
		}

		IsVisible = true;
		StateHasChanged();
	}
}
