/*
 * Displays the employee competences in a JavaScript-backed grid and routes its add, edit, copy and
 * delete commands to the view model and an edit dialog. OnInitialized hooks the view model's
 * DataChanged event. OnInitializedAsync then loads data from shared state and sets a flag. The
 * next render after that sets up the grid columns from the entity's table descriptor and fills the
 * grid with the view model's items. Later data changes push the items into the grid again and
 * re-render, and Dispose unhooks the event and disposes the grid.
 */
using Gallerio.Zenrinia.Metadata;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Gallerio.Zenrinia.DomainModel;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.State;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeCompetences;

/// <summary>
/// Comment: Controlador del componente EmployeeCompetencesComponent
/// </summary>
public sealed class EmployeeCompetencesComponent : ComponentBase, IDisposable
{
	#region Dependency injection

#pragma warning disable CS8618 // Non-nullable field must contain a non-null value when exiting constructor. Consider declaring as nullable.
	[Inject] private ILogger<EmployeeCompetencesComponent> Logger { get; set; }
	[Inject] private IAppCommonsService AppCommons { get; set; }
	[Inject] private EmployeeCompetencesComponentViewModel ViewModel { get; set; }
#pragma warning restore CS8618 // Non-nullable field must contain a non-null value when exiting constructor. Consider declaring as nullable.

	#endregion

	#region UI Component references

#pragma warning disable CS8618 // Non-nullable field must contain a non-null value when exiting constructor. Consider declaring as nullable.
	private JsGridBase<EmployeeCompetenceDataView> JsGrid { get; set; }
	private EmployeeCompetenceEditDialog EditDialog { get; set; }
#pragma warning restore CS8618 // Non-nullable field must contain a non-null value when exiting constructor. Consider declaring as nullable.

	#endregion

	/// <summary>
	/// Set once loading has finished; OnAfterRenderAsync clears it before awaiting, so a render
	/// during setup does not configure the grid a second time.
	/// </summary>
	private bool _loadDataInGrid;

	/// <inheritdoc/>
	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		if (_loadDataInGrid)
		{
			_loadDataInGrid = false;

			await SetupGridAsync();

			// The first fill passes false, while later refreshes from HandleViewModelDataChanged
			// pass true.
			JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
		}
	}

	/// <inheritdoc/>
	protected override void OnInitialized()
	{
		// Init runs before the handler is attached and before OnInitializedAsync loads the data.
		ViewModel.Init();

		ViewModel.DataChanged += HandleViewModelDataChanged;
	}

	/// <inheritdoc/>
	protected override async Task OnInitializedAsync()
	{
		await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.LoadDataFromStateAsync);

		// Set only after the load call returns, so the grid is never set up before data is
		// requested.
		_loadDataInGrid = true;
	}

	/// <inheritdoc/>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "as-employee-competences");
		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "as-employee-competences__grid-section as-grid__section");
		builder.AddMarkupContent(4, "<div class=\"as-employee-competences__grid-header as-grid__header\"></div>");
		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "class", "as-employee-competences__grid-container as-grid__container");
		builder.OpenComponent<JsGridBase<EmployeeCompetenceDataView>>(7);
		builder.AddAttribute(8, "GridId", "employee-competences");
		builder.AddAttribute(9, "CssClass", "as-employee-competences__grid");
		builder.AddAttribute(10, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
		builder.AddComponentReferenceCapture(11, value => JsGrid = (JsGridBase<EmployeeCompetenceDataView>)value);
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
		// Its reference is used by OpenEditingWindow for add, edit and copy.
		builder.OpenComponent<EmployeeCompetenceEditDialog>(12);
		builder.AddComponentReferenceCapture(13, value => EditDialog = (EmployeeCompetenceEditDialog)value);
		builder.CloseComponent();
	}

	/// <summary>
	/// Comment: Este evento se lanza cuando se ha pulsado un botón de comando del grid.
	/// </summary>
	/// <param name="args">Parámetros del evento.</param>
	private void HandleCommandButtonClicked(GridBaseCommandArgs args)
	{
		AppCommons.ApplicationStateFacade.RunAndCatch(() =>
		{
			// Copy and Edit act on the single selected row, Add needs no selection, and Delete
			// passes every selected id; other command types do nothing.
			switch (args.CommandType)
			{
				case GridCommandType.Copy:
					var idEntity = JsGrid.GetSingleSelectedId();
					OpenEditingWindow(ViewModel.GetItemAsCopy(idEntity));
					break;

				case GridCommandType.Edit:
					var id = JsGrid.GetSingleSelectedId();
					OpenEditingWindow(ViewModel.GetItemForEdit(id));
					break;

				case GridCommandType.Add:
					OpenEditingWindow(ViewModel.GetNewItemForEdit());
					break;

				case GridCommandType.Delete:
					var entitiesIds = JsGrid.GetSelectedIds();
					ViewModel.DeleteItems(entitiesIds);
					break;
			}
		});
	}

	/// <summary>
	/// Passed to JsGrid.SetupAsync as the per-column callback; "Name" becomes "name" through
	/// ToLowerFirst and gets 200px, and fields other than id, code and name keep their default
	/// width.
	/// </summary>
	private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
	{
		if (args.Field == null)
		{
			return;
		}

		var field = args.Field;

		var column = args.Column;

		switch (UtilFormat.ToLowerFirst(field.Name))
		{
			case "id":
				column.Width = "70px";
				break;

			case "code":
				column.Width = "100px";
				break;

			case "name":
				column.Width = "200px";
				break;
		}
	}

	private Task HandleViewModelDataChanged()
	{
		// Called on every DataChanged after a copy, edit, add or delete changes the view model
		// data.
		JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);

		StateHasChanged();

		return Task.CompletedTask;
	}

	private async Task SetupGridAsync()
	{
		// The column layout comes from the descriptor for ViewModel.EntityType, not from the data
		// items.
		var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);

		await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
	}

	private void OpenEditingWindow(EmployeeCompetence2 entity)
	{
		// If the dialog reference has not been captured yet, the command has no visible effect.
		EditDialog?.Show(entity);
	}

	#region IDispose

	/// <inheritdoc/>
	public void Dispose()
	{
		// Removes the handler added in OnInitialized, so DataChanged no longer reaches this
		// component once it is disposed.
		ViewModel.DataChanged -= HandleViewModelDataChanged;

		JsGrid?.Dispose();
	}

	#endregion
}
