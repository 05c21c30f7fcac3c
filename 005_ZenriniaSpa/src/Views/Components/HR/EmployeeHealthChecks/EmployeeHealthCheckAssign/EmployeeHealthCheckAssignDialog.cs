/*
 * Shows a modal Blazor dialog that assigns one health check record, with its prescription and
 * limitation attributes, to a set of employees in a single RPC call. Show loads sanitary
 * attributes, builds a fresh model, sets the title suffix and makes the component visible; until
 * then BuildRenderTree renders nothing. OK validates, copies the attributes with negative Ids
 * reset to zero, calls the RPC and, on success, hides the dialog and notifies both the Closed
 * parameter and the callback given to Show. Cancel closes at once or after a confirmation prompt
 * when the form has edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.HR;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.HR.EmployeeHealthChecks;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckAssign
	{
	public class EmployeeHealthCheckAssignDialog : ComponentBase
		{
		#region Properties

		[Inject]
		private IAppCommonsService AppCommons { get; set; }

		[Inject]
		private IdProviderService IdProvider { get; set; }
		
		[Inject]
		private ICommonsJsInterop CommonsJs { get; set; }

		[Inject]
		private IEmployeeHealthCheckRpc EmployeeHealthCheckRpc { get; set; }

		[Inject]
		private SanitaryAttributesSharedStateService SanitaryAttributesState { get; set; }

		[Inject]
		private EmployeesSharedStateService EmployeesState { get; set; }

		/// <summary>
		/// Invoked together with the callback passed to Show; both get the same result and the
		/// model's health check record.
		/// </summary>
		[Parameter]
		public Action<DialogClosedResult, EmployeeHealthCheck2> Closed { get; set; }

		/// <summary>
		/// Replaced by a new model on every Show; the initial empty instance is never rendered
		/// because the dialog starts hidden.
		/// </summary>
		private EmployeeHealthCheckAssignDialogModel Model { get; set; } = new EmployeeHealthCheckAssignDialogModel();

		/// <summary>
		/// Appended after " - " in the window title: either the single employee's description or
		/// the formatted selected-employee count.
		/// </summary>
		private string TitleSpecification { get; set; } = string.Empty;

		/// <summary>
		/// Gates the whole render tree; while false BuildRenderTree emits no frames at all.
		/// </summary>
		private bool IsVisible { get; set; }

		/// <summary>
		/// Set on each Show, possibly to null, and not cleared on close, so it holds the latest
		/// Show's callback.
		/// </summary>
		private Action<DialogClosedResult, EmployeeHealthCheck2> _closedCallback;

		/// <summary>
		/// Reset by Show so that the first render after opening requests focus once.
		/// </summary>
		private bool _defaultFocusSet;

		/// <summary>
		/// Captured through a component reference in RenderForm, so it is null until the form has
		/// rendered; Confirm and Cancel rely on it being set.
		/// </summary>
		private AsFluentValidator Validator { get; set; }

		#endregion Properties

		#region Life Cycle

		/// <summary>
		/// Runs after every render; the flag limits the focus request to the component's very first
		/// render and to the first render after each Show.
		/// </summary>
		protected override void OnAfterRender(bool firstRender)
			{
			base.OnAfterRender(firstRender);
			if (_defaultFocusSet==false)
				{
				_defaultFocusSet = true;

				// The "#" prefix turns the generated id into a CSS id selector; selectContent
				// selects the existing text in that input.
				CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("code"), selectContent: true);
				}
			}

		#endregion Life Cycle

		#region Events

		/// <summary>
		/// Bound as the OK callback. RunWaitAndCatchAsync returns a non-null error object when the
		/// operation fails, in which case the dialog stays open with the user's edits.
		/// </summary>
		private async void ConfirmDialog()
			{
			// A failed validation returns before any RPC call and leaves the dialog open.
			if (Validator.Context.Validate()==false)
				return;

			var op_error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
				{
				// Limitations and prescriptions travel to the server as one combined list,
				// limitations first.
				var attributes = new List<EmployeeHealthCheckAttribute2>();
				attributes.AddRange(Model.Limitations);
				attributes.AddRange(Model.Prescriptions);

				// The Id rewrite below is applied to the ShallowCopy results, not to the entries
				// held in Model's lists.
				attributes = attributes   // Id = 0 para nuevas entidades
					.Select( o => o.ShallowCopy() )
					.ToList();

				foreach (var attributeCopy in attributes)
					{
					// Negative Ids mark rows added in the grids; for example -1 becomes 0, while 0
					// and positive Ids pass through unchanged.
					if (attributeCopy.Id < 0)
						attributeCopy.Id = 0;
					}

				// One call covers every target employee, sending the same health check and
				// attribute list for all of them.
				await EmployeeHealthCheckRpc.AssignEmployeesHealthChecksAsync(Model.IdEmployees, Model.EmployeeHealthCheck, attributes);
				});

			if (op_error != null)
				return;

			CloseAndNotify(DialogClosedResult.Saved);
			}

		/// <summary>
		/// Bound as the Cancel callback. With no modifications it closes immediately; otherwise the
		/// close runs only if the user confirms discarding changes in the global prompt.
		/// </summary>
		private void CancelDialog()
			{
			if (Validator.Context.IsModified()==false)
				CloseAndNotify(DialogClosedResult.Cancel);
			else
				AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
			}

		/// <summary>
		/// Hides first, then notifies. The health check is passed for Cancel as well, so receivers
		/// see whatever edits were made even when nothing was saved.
		/// </summary>
		private void CloseAndNotify(DialogClosedResult result)
			{
			Hide();

			Closed?.Invoke(result, Model.EmployeeHealthCheck);
			_closedCallback?.Invoke(result, Model.EmployeeHealthCheck);
			}

		#endregion Events

		#region Public

		private void Hide()
			{
			IsVisible = false;
			// Forces a re-render so BuildRenderTree sees IsVisible false and removes the window.
			StateHasChanged();
			}

		/// <summary>
		/// muestra el diálogo con el estado preparado para la edición de nuevo elemento
		/// </summary>
		public async void Show(IEnumerable<long> idTargetEmployees,
			EmployeeHealthCheck2 employeeHealthCheckModel,
			IEnumerable<EmployeeHealthCheckAttribute2> employeeHealthCheckAttributeModels,
			Action<DialogClosedResult, EmployeeHealthCheck2> closedCallback = null)
			{
			// Clearing the focus flag and title before the awaits keeps values from a previous
			// Show out of the new session.
			_defaultFocusSet = false;
			TitleSpecification = string.Empty;

			// Reset before rendering so the GetId calls in the render methods produce ids for this
			// session.
			IdProvider.Reset();

			// The model is replaced only after this await completes, and the dialog becomes
			// visible only at the end of Show.
			var sanitaryAttributes = await SanitaryAttributesState.GetEntitiesAsync();
			Model = new EmployeeHealthCheckAssignDialogModel(idTargetEmployees, employeeHealthCheckModel, employeeHealthCheckAttributeModels, sanitaryAttributes);

			// Exactly one id uses that employee's description; any other count, zero included,
			// uses the count string, e.g. three ids format Commons_EmployeesCountSelected with 3.
			if (idTargetEmployees.Count() == 1)
				{
				var employee = await EmployeesState.GetEntityAsync(idTargetEmployees.Single());
				TitleSpecification = employee.GetEntityDescription();
				}
			else
				{
				TitleSpecification = string.Format(AppStrings.Commons_EmployeesCountSelected, idTargetEmployees.Count());
				}

			_closedCallback = closedCallback;

			IsVisible = true;
			StateHasChanged();
			}

		#endregion Public

		#region Rendering

		/// <summary>
		/// Builds the tree by hand with fixed sequence numbers; each number must stay constant for
		/// its frame so the diffing can match frames between renders.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
			{
			if (IsVisible==false)
				return;

			builder.OpenComponent<AsWindowBase>(0);
			builder.AddAttribute(1, "IsModal", true);
			builder.AddAttribute(2, "CssClass", "as-employee-health-check-edit-dialog");
			builder.AddAttribute(3, "IsVisible", IsVisible);
			// Title content is rebuilt on each render from the localized dialog title and
			// TitleSpecification.
			builder.AddAttribute(4, "Title", (RenderFragment)(title =>
				title.AddContent(5, MainStrings.EmployeeHealthCheckAssignDialog_Title + " - " + TitleSpecification)));
			builder.AddAttribute(6, "Content", (RenderFragment)RenderContent);
			builder.CloseComponent();
			}

		private void RenderContent(RenderTreeBuilder builder)
			{
			builder.OpenComponent<AsEditForm>(7);
			builder.AddAttribute(8, "Model", Model);
			builder.AddAttribute(9, "ChildContent", (RenderFragment)RenderForm);
			builder.CloseComponent();

			// OK and Cancel sit outside the edit form and call ConfirmDialog and CancelDialog
			// directly, so validation runs only through Validator.Context.
			builder.OpenComponent<DefaultWindowButtons>(104);
			builder.AddAttribute(105, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
			builder.AddAttribute(106, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
			builder.CloseComponent();
			}

		private void RenderForm(RenderTreeBuilder builder)
			{
			builder.OpenComponent<AsFluentValidator>(10);
			// Stores the rendered validator instance so the event handlers can reach its context.
			builder.AddComponentReferenceCapture(11, component => Validator = (AsFluentValidator)component);
			builder.CloseComponent();

			builder.OpenComponent<TelerikTabStrip>(13);
			builder.AddAttribute(14, "Class", "as-tab-strip");
			// Keeps each tab's content rendered while another tab is selected, so inputs and grid
			// state survive tab switches.
			builder.AddAttribute(15, "PersistTabContent", true);
			builder.AddAttribute(16, "ChildContent", (RenderFragment)RenderTabs);
			builder.CloseComponent();
			}

		private void RenderTabs(RenderTreeBuilder builder)
			{
			builder.OpenComponent<TabStripTab>(17);
			builder.AddAttribute(18, "Title", DataStrings.EmployeeHealthCheck);
			builder.AddAttribute(19, "ChildContent", (RenderFragment)RenderHealthCheckTab);
			builder.CloseComponent();

			builder.OpenComponent<TabStripTab>(70);
			builder.AddAttribute(71, "Title", AppStrings.Commons_Notes);
			builder.AddAttribute(72, "ChildContent", (RenderFragment)RenderNotesTab);
			builder.CloseComponent();

			builder.OpenComponent<TabStripTab>(84);
			builder.AddAttribute(85, "Title", AppStrings.Commons_Prescriptions);
			// The prescriptions tab shows only while HasPrescriptions is checked; ConfirmDialog
			// still sends Model.Prescriptions regardless of this flag.
			builder.AddAttribute(86, "Visible", Model.EmployeeHealthCheck.HasPrescriptions);
			builder.AddAttribute(87, "ChildContent", (RenderFragment)RenderPrescriptionsTab);
			builder.CloseComponent();

			builder.OpenComponent<TabStripTab>(94);
			builder.AddAttribute(95, "Title", AppStrings.Commons_Limitations);
			// Same rule as prescriptions: visibility follows HasLimitations, while
			// Model.Limitations is always sent on confirm.
			builder.AddAttribute(96, "Visible", Model.EmployeeHealthCheck.HasLimitations);
			builder.AddAttribute(97, "ChildContent", (RenderFragment)RenderLimitationsTab);
			builder.CloseComponent();
			}

		private void RenderHealthCheckTab(RenderTreeBuilder builder)
			{
			builder.OpenElement(20, "fieldset");
			builder.AddAttribute(21, "class", "as-employee-health-check-edit-dialog__form grid-form");

			builder.OpenElement(22, "div");
			builder.AddAttribute(23, "class", "as-employee-health-check-edit-dialog__date");
			builder.OpenComponent<AsDatePicker<DateTime?>>(24);
			builder.AddAttribute(25, "Id", IdProvider.GetId("date"));
			builder.AddAttribute(26, "Label", DataStrings.EmployeeHealthChecks_Date);
			// The Validate expression identifies the bound field so the validator can attach
			// messages to it; Value and ValueChanged do the two-way binding.
			builder.AddAttribute(27, "Validate", (Expression<Func<DateTime?>>)(() => Model.EmployeeHealthCheck.Date));
			builder.AddAttribute(28, "Value", Model.EmployeeHealthCheck.Date);
			// Writes straight into the model's health check, which is also the object handed to
			// the close notifications.
			builder.AddAttribute(29, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.EmployeeHealthCheck.Date = value));
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenElement(31, "div");
			builder.AddAttribute(32, "class", "as-employee-health-check-edit-dialog__next-visit-date");
			builder.OpenComponent<AsDatePicker<DateTime?>>(33);
			builder.AddAttribute(34, "Id", IdProvider.GetId("next-visit-date"));
			builder.AddAttribute(35, "Label", DataStrings.EmployeeHealthChecks_NextVisitDate);
			builder.AddAttribute(36, "Validate", (Expression<Func<DateTime?>>)(() => Model.EmployeeHealthCheck.NextVisitDate));
			builder.AddAttribute(37, "Value", Model.EmployeeHealthCheck.NextVisitDate);
			builder.AddAttribute(38, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.EmployeeHealthCheck.NextVisitDate = value));
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenElement(40, "div");
			builder.AddAttribute(41, "class", "as-employee-health-check-edit-dialog__is-suitable");
			builder.AddMarkupContent(42, "<lable>&nbsp;</lable>");
			builder.OpenComponent<AsCheckBox>(43);
			builder.AddAttribute(44, "Id", IdProvider.GetId("is-suitable"));
			builder.AddAttribute(45, "Label", DataStrings.EmployeeHealthChecks_IsSuitable);
			builder.AddAttribute(46, "Validate", (Expression<Func<bool>>)(() => Model.EmployeeHealthCheck.IsSuitable));
			builder.AddAttribute(47, "Value", Model.EmployeeHealthCheck.IsSuitable);
			builder.AddAttribute(48, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.EmployeeHealthCheck.IsSuitable = value));
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenElement(50, "div");
			builder.AddAttribute(51, "class", "as-employee-health-check-edit-dialog__has-prescriptions");
			builder.AddMarkupContent(52, "<lable>&nbsp;</lable>");
			builder.OpenComponent<AsCheckBox>(53);
			builder.AddAttribute(54, "Id", IdProvider.GetId("has-prescriptions"));
			builder.AddAttribute(55, "Label", DataStrings.EmployeeHealthChecks_HasPrescriptions);
			builder.AddAttribute(56, "Validate", (Expression<Func<bool>>)(() => Model.EmployeeHealthCheck.HasPrescriptions));
			builder.AddAttribute(57, "Value", Model.EmployeeHealthCheck.HasPrescriptions);
			builder.AddAttribute(58, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.EmployeeHealthCheck.HasPrescriptions = value));
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenElement(60, "div");
			builder.AddAttribute(61, "class", "as-employee-health-check-edit-dialog__has-limitations");
			builder.AddMarkupContent(62, "<lable>&nbsp;</lable>");
			builder.OpenComponent<AsCheckBox>(63);
			builder.AddAttribute(64, "Id", IdProvider.GetId("has-limitations"));
			builder.AddAttribute(65, "Label", DataStrings.EmployeeHealthChecks_HasLimitations);
			builder.AddAttribute(66, "Validate", (Expression<Func<bool>>)(() => Model.EmployeeHealthCheck.HasLimitations));
			builder.AddAttribute(67, "Value", Model.EmployeeHealthCheck.HasLimitations);
			builder.AddAttribute(68, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.EmployeeHealthCheck.HasLimitations = value));
			builder.CloseComponent();
			builder.CloseElement();

			builder.CloseElement();
			}

		private void RenderNotesTab(RenderTreeBuilder builder)
			{
			builder.OpenElement(73, "fieldset");
			builder.AddAttribute(74, "class", "as-employee-health-check-edit-dialog__form-notes grid-form");
			builder.OpenElement(75, "div");
			builder.AddAttribute(76, "class", "as-employee-health-check-edit-dialog__remarks");
			builder.OpenComponent<AsTextArea>(77);
			builder.AddAttribute(78, "Id", IdProvider.GetId("remarks"));
			builder.AddAttribute(79, "Label", DataStrings.EmployeeHealthChecks_Remarks);
			builder.AddAttribute(80, "Validate", (Expression<Func<string>>)(() => Model.EmployeeHealthCheck.Remarks));
			builder.AddAttribute(81, "Value", Model.EmployeeHealthCheck.Remarks);
			builder.AddAttribute(82, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.EmployeeHealthCheck.Remarks = value));
			builder.CloseComponent();
			builder.CloseElement();
			builder.CloseElement();
			}

		private void RenderPrescriptionsTab(RenderTreeBuilder builder)
			{
			builder.OpenElement(88, "fieldset");
			builder.AddAttribute(89, "class", "as-employee-health-check-edit-dialog__form-prescriptions as-employee-health-check-edit-dialog__form grid-form");
			builder.OpenComponent<EmployeeHealthCheckPrescriptionsSimpleGrid>(90);
			builder.AddAttribute(91, "Entities", Model.Prescriptions);
			// The grid reports its new collection and the model's list is replaced wholesale;
			// ConfirmDialog reads whatever collection is current.
			builder.AddAttribute(92, "EntitiesChanged", EventCallback.Factory.Create<IEnumerable<EmployeeHealthCheckAttribute2>>(this, value => Model.Prescriptions = value));
			builder.CloseComponent();
			builder.CloseElement();
			}

		private void RenderLimitationsTab(RenderTreeBuilder builder)
			{
			builder.OpenElement(98, "fieldset");
			builder.AddAttribute(99, "class", "as-employee-health-check-edit-dialog__form-limitations as-employee-health-check-edit-dialog__form grid-form");
			builder.OpenComponent<EmployeeHealthCheckLimitationsSimpleGrid>(100);
			builder.AddAttribute(101, "Entities", Model.Limitations);
			// Limitations follow the same wholesale replacement as prescriptions.
			builder.AddAttribute(102, "EntitiesChanged", EventCallback.Factory.Create<IEnumerable<EmployeeHealthCheckAttribute2>>(this, value => Model.Limitations = value));
			builder.CloseComponent();
			builder.CloseElement();
			}

		#endregion Rendering
		}
	}
