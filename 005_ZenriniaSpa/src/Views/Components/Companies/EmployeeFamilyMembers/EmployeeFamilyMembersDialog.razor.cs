/*
 * Shows a modal window that lists one employee's family members in a JS grid and handles the
 * grid's add, edit and delete commands. Show sets the employee on the view model and makes the
 * window visible. The next render sets up the grid columns, loads data through ViewModel.InitAsync
 * inside a wait-and-catch wrapper and pushes the items into the grid. After that, the view model's
 * DataChanged event refreshes the grid; the handler is subscribed in OnInitialized and removed in
 * Dispose. Add and Edit open the nested edit dialog, and any close other than Cancel hands the
 * entity back to the view model. Hiding the window resets the view model so the next Show reloads
 * everything.
 */
#nullable enable
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Services.Application;
using System;
using Gallerio.Zenrinia.Metadata;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeFamilyMembers;

public sealed class EmployeeFamilyMembersDialog : ComponentBase, IDisposable
{
	[Inject]
	private EmployeeFamilyMembersDialogViewModel ViewModel { get; set; } = null!;

	[Inject]
	private IAppCommonsService AppCommons { get; set; } = null!;

	/// <summary>
	/// True once the grid has been set up and filled for the current showing. It is cleared
	/// whenever the window is hidden.
	/// </summary>
	private bool _gridRendered = false;
	private bool _isVisible = false;

	private bool IsVisible
	{
		get => _isVisible;
		set
		{
			// Setting the same value again does nothing, so repeated assignments never reset the
			// view model twice.
			if (_isVisible == value)
				return;

			_isVisible = value;

			// Hiding clears the flag and resets the view model, so the next Show, possibly for
			// another employee, repeats setup and loading.
			if (_isVisible == false)
			{
				_gridRendered = false;
				ViewModel.Reset();
			}
		}
	}

	private JsGridBase<EmployeeFamilyMemberDataView> JsGrid { get; set; } = null!;

	private EmployeeFamilyMemberEditDialog EditDialog { get; set; } = null!;

	protected override void OnInitialized()
	{
		ViewModel.DataChanged += HandleViewModelDataChanged;
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		// JsGrid is captured only when the window renders while visible, so this waits for the
		// first render after Show.
		if (IsVisible && _gridRendered == false)
		{
			await SetupGridAsync();
			// The flag is set before the load is awaited, so re-renders that happen during loading
			// do not start a second setup.
			_gridRendered = true;

			await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
			{
				await ViewModel.InitAsync();
			});
			// This runs after the wrapper returns and pushes whatever items the view model holds,
			// as an array.
			JsGrid.SetDataSource(ViewModel.Data.DataItems.ToArray());
		}
	}

	private void HandleEmployeeFamilyMemberEditDialogClosed(DialogClosedResult result, EmployeeFamilyMember2 employeeFamilyMember)
	{
		// Cancel leaves the list unchanged. Any other result is handed to the view model without
		// awaiting, and the grid refresh arrives through DataChanged.
		if (result == DialogClosedResult.Cancel)
			return;

		_ = ViewModel.AddOrUpdateEmployeeFamilyMemberAsync(employeeFamilyMember);
	}

	private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
	{
		if (args.Field == null)
			return;

		// For example, LastName gets 150px, LegalIdentificationCode gets 200px and any other field
		// gets 100px. Columns without a field keep their default width.
		args.Column.Width = args.Field.Name switch
		{
			nameof(EmployeeFamilyMemberDataView.LastName) => "150px",
			nameof(EmployeeFamilyMemberDataView.FirstName) => "150px",
			nameof(EmployeeFamilyMemberDataView.LegalIdentificationCode) => "200px",
			_ => "100px"
		};
	}

	private void HandleCommandButtonClicked(GridBaseCommandArgs args)
	{
		// Every command runs inside RunAndCatch, so failures while reading the selection or
		// editing go through the application state facade.
		AppCommons.ApplicationStateFacade.RunAndCatch(() => 
		{
			switch (args.CommandType)
			{
				case GridCommandType.Add:
					// The new item receives IdEmployee from the view model's current employee in
					// OnNewItemForEdit.
					OpenEditingWindow(ViewModel.GetNewItemForEdit());
					break;
				case GridCommandType.Edit:
					// Edit works on the single selected row, while Delete takes every selected id.
					var idToEdit = JsGrid.GetSingleSelectedId();
					var itemToEnableDisable = ViewModel.GetItemForEdit(idToEdit);
					OpenEditingWindow(itemToEnableDisable);
					break;
				case GridCommandType.Delete:
					var ids = JsGrid.GetSelectedIds();
					ViewModel.DeleteItems(ids);
					break;
			}
		});
	}

	private Task HandleViewModelDataChanged()
	{
		// The event can fire before the grid reference has been captured, which is why the null
		// check is needed.
		JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
		StateHasChanged();
		return Task.CompletedTask;
	}

	private void OpenEditingWindow(EmployeeFamilyMember2 employeeFamilyMember)
	{
		EditDialog?.Show(employeeFamilyMember, HandleEmployeeFamilyMemberEditDialogClosed);
	}

	private async Task SetupGridAsync()
	{
		var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor<EmployeeFamilyMemberDataView>();
		await JsGrid.SetupAsync(tableDescriptor, columnFromFieldCreatedCallback: HandleGridBaseColumnFromFieldCreated);
	}

	/// <summary>
	/// Muestra el diálogo
	/// </summary>
	public void Show(Employee2 employee)
	{
		ViewModel.Employee = employee;
		IsVisible = true;
		StateHasChanged();
	}

	/// <inheritdoc />
	public void Dispose()
	{
		// Unsubscribing stops the injected view model from calling back into this disposed
		// component.
		ViewModel.DataChanged -= HandleViewModelDataChanged;
		JsGrid?.Dispose();
	}

	/// <inheritdoc />
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (IsVisible == false)
			return;

		builder.OpenComponent<AsWindowBase>(0);
		builder.AddAttribute(1, "IsModal", true);
		builder.AddAttribute(2, "CssClass", "as-employee-family-members-dialog");
		builder.AddAttribute(3, "ShowClose", true);
		builder.AddAttribute(4, "IsVisible", IsVisible);
		// The window's close button comes back through the IsVisible setter, which triggers the
		// reset.
		builder.AddAttribute(5, "IsVisibleChanged", EventCallback.Factory.Create<bool>(this, (bool value) => IsVisible = value));
		builder.AddAttribute(6, "Title", (RenderFragment)(titleBuilder =>
		{
			titleBuilder.AddContent(7, DataStrings.EmployeeFamilyMembers);
			titleBuilder.AddContent(8, " - ");
			// Employee can be null before Show, so the description is read conditionally.
			titleBuilder.AddContent(9, ViewModel.Employee?.GetEntityDescription());
		}));
		builder.AddAttribute(10, "Content", (RenderFragment)(contentBuilder =>
		{
			contentBuilder.OpenElement(11, "div");
			contentBuilder.AddAttribute(12, "class", "as-employee-family-members-dialog__grid-section as-grid__section");
			contentBuilder.AddMarkupContent(13, "<div class=\"as-employee-family-members-dialog__grid-header as-grid__header\"></div>");
			contentBuilder.OpenElement(14, "div");
			contentBuilder.AddAttribute(15, "class", "as-employee-family-members-dialog__grid-container as-grid__container");
			contentBuilder.OpenComponent<JsGridBase<EmployeeFamilyMemberDataView>>(16);
			contentBuilder.AddAttribute(17, "GridId", "employee-family-members");
			contentBuilder.AddAttribute(18, "ShowDuplicateRowCommand", false);
			contentBuilder.AddAttribute(19, "ShowGroupCommand", false);
			contentBuilder.AddAttribute(20, "CommandButtonClicked", HandleCommandButtonClicked);
			contentBuilder.AddComponentReferenceCapture(21, value => JsGrid = (JsGridBase<EmployeeFamilyMemberDataView>)value);
			contentBuilder.CloseComponent();
			contentBuilder.CloseElement();
			contentBuilder.CloseElement();
		}));
		builder.CloseComponent();

		// The edit dialog sits beside the window rather than inside it, and it is rendered only
		// while the list is visible.
		builder.OpenComponent<EmployeeFamilyMemberEditDialog>(22);
		builder.AddAttribute(23, "Closed", HandleEmployeeFamilyMemberEditDialogClosed);
		builder.AddComponentReferenceCapture(24, value => EditDialog = (EmployeeFamilyMemberEditDialog)value);
		builder.CloseComponent();
	}
}
