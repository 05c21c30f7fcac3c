/*
 * A Blazor page showing custom computation profiles in a JavaScript-backed grid, with a shared
 * edit dialog for adding, editing and copying entries. The view model is initialized and
 * subscribed to data changes, then loaded from shared state asynchronously. A flag defers grid
 * setup and the first data push to the next render, once the grid reference exists. Grid command
 * buttons are routed to view-model operations or to opening the dialog. Later view-model changes
 * refresh the grid and re-render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using System.Linq;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.DataViews.Timetables;
using System;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Gallerio.Zenrinia.DomainModel.Timetables;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Metadata;
using GridColumnDefinition = Zenrinia.Spa.Views.Bases.Grid.GridColumnDefinition;
using Zenrinia.Spa.Services.Application;

namespace Zenrinia.Spa.Views.Components.Timetables.CustomComputationProfiles;

public sealed class CustomComputationProfilesComponent : ComponentBase, IDisposable
{
	#region Injections

	[Inject]
	ILogger<CustomComputationProfilesComponent> Logger { get; set; }

	[Inject]
	IAppCommonsService AppCommons { get; set; }

	[Inject]
	CustomComputationProfilesComponentViewModel ViewModel { get; set; }
  #endregion

	#region Components

	private JsGridBase<CustomComputationProfileDataView> JsGrid { get; set; }

	private CustomComputationProfileEditDialog EditDialog { get; set; }
	#endregion

	/// <summary>
	/// Set when initial data is ready and cleared on first use, so grid setup and the initial data
	/// push run exactly once.
	/// </summary>
	private bool _loadDataInGrid;

	#region Event Handlers

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		// Checked on every render but acted on once, since the grid reference captured during
		// rendering is needed before setup can run.
		if(_loadDataInGrid)
		{
			_loadDataInGrid = false;
			await SetupGridAsync();
			JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
		}
	}

	protected override void OnInitialized()
	{
		ViewModel.Init();
		// Must be removed in Dispose so the view model does not call back into a disposed
		// component.
		ViewModel.DataChanged += HandleViewModelDataChanged;
	}

	protected override async Task OnInitializedAsync()
	{
		await ViewModel.LoadDataFromStateAsync();
		_loadDataInGrid = true;
	}

	private void HandleCommandButtonClicked(GridBaseCommandArgs args)
	{
		AppCommons.ApplicationStateFacade.RunAndCatch(() =>
		{
			switch (args.CommandType)
			{
				case GridCommandType.Edit:
					// Edit and Copy act on the single selected row, while Delete passes every
					// selected id to the view model.
					long edited_id = JsGrid.GetSingleSelectedId();
					OpenEditingWindow(ViewModel.GetItemForEdit(edited_id), null);
					break;
				case GridCommandType.Add:
					OpenEditingWindow(ViewModel.GetNewItemForEdit(), null);
					break;
				case GridCommandType.Delete:
					long[] ids_to_delete = JsGrid.GetSelectedIds();
					ViewModel.DeleteItems(ids_to_delete);
					break;
				case GridCommandType.Copy:
					long FronRow_id = JsGrid.GetSingleSelectedId();
					// The copy receives the source row's id, so the dialog knows which profile it
					// was copied from; Add and Edit pass null.
					OpenEditingWindow(ViewModel.GetItemAsCopy(FronRow_id), FronRow_id);
					break;
				default:
					break;
			}
		});
	}

	private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
	{
		if(args.Field is null)
		{
			return;
		}
		FieldDescriptor field = args.Field;
		GridColumnDefinition col = args.Column;

		// Id columns get 70px and Name 200px; every other field falls back to 100px.
		col.Width = field.Name switch
		{
			nameof(CustomComputationProfileDataView.Id) => "70px",
			nameof(CustomComputationProfileDataView.Name) => "200px",
			_ => "100px",
		};
	}
	#endregion

	#region Auxiliary Methods

	/// <summary>
	/// Exceptions from the dialog are logged here because an async void method offers the caller no
	/// task to observe them.
	/// </summary>
	private async void OpenEditingWindow(CustomComputationProfile entity, long? idCopyFromCustomComputationProfile)
	{
		try
		{
			await EditDialog.ShowAsync(entity, idCopyFromCustomComputationProfile);
		}
		catch(Exception ex)
		{
			Logger.LogError(ex, "Error opening user editing dialog.");
		}
	}

	private async Task SetupGridAsync()
	{
		var grid_info = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
		await JsGrid.SetupAsync(grid_info, HandleGridBaseColumnFromFieldCreated);
	}

	private Task HandleViewModelDataChanged()
	{
		// The null check covers changes that arrive before the grid reference is captured. The
		// component re-renders afterwards so the rest of the markup reflects the new data.
		JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
		StateHasChanged();
		return Task.CompletedTask;
	}
	#endregion


	#region IDisposable

	public void Dispose()
	{
		ViewModel.DataChanged -= HandleViewModelDataChanged;
		JsGrid?.Dispose();
	}
	#endregion

	#region Rendering

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "as-custom-computation-profiles");
		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "as-custom-computation-profiles__grid-section as-grid__section");
		builder.AddMarkupContent(4, "<div class=\"as-custom-computation-profiles__grid-header as-grid__header\"></div>");
		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "class", "as-custom-computation-profiles__grid-container as-grid__container");
		builder.OpenComponent<JsGridBase<CustomComputationProfileDataView>>(7);
		builder.AddAttribute(8, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
		builder.AddAttribute(9, "GridId", "custom-computation-profiles");
		builder.AddComponentReferenceCapture(10, value => JsGrid = (JsGridBase<CustomComputationProfileDataView>)value);
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		// Rendered alongside the grid and captured by reference; OpenEditingWindow calls into it
		// through this reference.
		builder.OpenComponent<CustomComputationProfileEditDialog>(12);
		builder.AddComponentReferenceCapture(13, value => EditDialog = (CustomComputationProfileEditDialog)value);
		builder.CloseComponent();
	}
	#endregion
}

/// <summary>
/// Carries no logic of its own; it binds the shared-state grid base to this profile data view and
/// entity type for injection.
/// </summary>
public class CustomComputationProfilesComponentViewModel : BaseSharedStateGridViewModel<CustomComputationProfileDataView, CustomComputationProfile>
{
	public CustomComputationProfilesComponentViewModel(IAppCommonsService appCommonsService, CustomComputationProfilesSharedStateService customComputationProfilesState) :
		base(appCommonsService, customComputationProfilesState)
	{ }
}
