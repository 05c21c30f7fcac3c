/*
 * Shows the protection-device list in a JavaScript-backed grid and sends its add, edit, copy and
 * delete commands to a view model and an edit dialog. Initialization starts the view model and
 * subscribes to its DataChanged event. The async step then loads data and sets a flag. The next
 * render, once the grid reference is captured, sets up the columns and pushes the rows. Later data
 * changes refresh the grid and re-render, and disposal unsubscribes and disposes the grid.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.HR.ProtectionDevices;

public sealed class ProtectionDevicesComponent : ComponentBase, IDisposable
{
	/// <summary>
	/// Set after loading so that grid setup waits for a render in which the grid reference exists.
	/// </summary>
	private bool _loadDataInGrid;

	[Inject]
	private IAppCommonsService Commons { get; set;}

	[Inject]
	private ProtectionDevicesComponentViewModel ViewModel { get; set; }

	private JsGridBase<ProtectionDeviceDataView> JsGrid { get; set; }

	private ProtectionDeviceEditDialog EditDialog { get; set; }

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		if (this._loadDataInGrid == true)
		{
			// Cleared before awaiting, so a render that happens during setup does not run setup
			// again.
			this._loadDataInGrid = false;

			await this.SetupGridAsync();

			if (this.JsGrid != null)
			{
				this.JsGrid.SetDataSource(this.ViewModel.Data.DataItems.ToArray());
			}
		}
	}

	protected override void OnInitialized()
	{
		this.ViewModel.Init();
		this.ViewModel.DataChanged += this.HandleViewModelDataChanged;
	}

	protected override async Task OnInitializedAsync()
	{
		// The view model returns a load failure instead of throwing; it is not inspected here, so
		// the flag is set either way.
		Exception exception = await ViewModel.LoadDataAsync();

		this._loadDataInGrid = true;
	}

    public ProtectionDevicesComponent()
    {
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
	{
		this.Commons.ApplicationStateFacade.RunAndCatch(() =>
		{
			switch (args.CommandType)
			{
				case GridCommandType.Add:
					var newItem = this.ViewModel.GetNewItemForEdit();
					this.OpenEditingWindow(newItem);
					break;


				case GridCommandType.Edit:
					// Edit and Copy act on a single selected row, while Delete passes every
					// selected id.
					var selectedIdForEditing = this.JsGrid.GetSingleSelectedId();
					var item = this.ViewModel.GetItemForEdit(selectedIdForEditing);
					this.OpenEditingWindow(item);
					break;


				case GridCommandType.Copy:
					var selectedIdForCopy = this.JsGrid.GetSingleSelectedId();
					var itemCopy = this.ViewModel.GetItemAsCopy(selectedIdForCopy);
					this.OpenEditingWindow(itemCopy);
					break;


				case GridCommandType.Delete:
					long[] selectedIdsForDelete = this.JsGrid.GetSelectedIds();
					this.ViewModel.DeleteItems(selectedIdsForDelete);
					break;
			}
		});
	}

	private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
	{
		// A column without a field descriptor keeps its default settings.
		if (args.Field == null)
		{
			return;
		}

		FieldDescriptor field = args.Field;
		GridColumnDefinition columnDefinition = args.Column;
		string name = field.Name;

		// Only the Id and Name columns get fixed widths, 70px and 150px; other columns keep their
		// defaults.
		switch (name)
		{
			case "Id":
				columnDefinition.Width = "70px";
				break;

			case "Name":
				columnDefinition.Width = "150px";
				break;
		}
	}

	private Task HandleViewModelDataChanged()
	{
		// The null check covers the event firing before the grid reference is captured;
		// StateHasChanged then refreshes the rest of the markup.
		this.JsGrid?.SetDataSource(this.ViewModel.Data.DataItems.ToArray());

		this.StateHasChanged();

		return Task.CompletedTask;
	}

	private void OpenEditingWindow(ProtectionDevice2 entity)
	{
		// Does nothing until the dialog's reference has been captured by a render.
		EditDialog?.Show(entity);
	}

	private async Task SetupGridAsync()
	{
		ITableDescriptor table = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);

		await this.JsGrid.SetupAsync(table, this.HandleGridBaseColumnFromFieldCreated);
	}

	public void Dispose()
	{
		// Unsubscribing stops the view model from calling this handler after the component is
		// disposed.
		this.ViewModel.DataChanged -= this.HandleViewModelDataChanged;
		this.JsGrid?.Dispose();
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "as-protection-devices");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "as-protection-devices__grid-section as-grid__section");
		builder.AddMarkupContent(4, "<div class=\"as-protection-devices__grid-header as-grid__header\"></div>");

		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "class", "as-protection-devices__grid-container as-grid__container");

		builder.OpenComponent<JsGridBase<ProtectionDeviceDataView>>(7);
		builder.AddAttribute(8, "CommandButtonClicked", new Action<GridBaseCommandArgs>(this.HandleCommandButtonClicked));
		builder.AddAttribute(9, "GridId", "protection-devices");
		// Stores the grid instance for OnAfterRenderAsync and the command handlers; it is
		// available only after this render completes.
		builder.AddComponentReferenceCapture(10, reference => this.JsGrid = (JsGridBase<ProtectionDeviceDataView>)reference);
		builder.CloseComponent();

		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		// The edit dialog is rendered as a sibling after the outer div, not inside the grid
		// section.
		builder.OpenComponent<ProtectionDeviceEditDialog>(12);
		builder.AddComponentReferenceCapture(13, reference => this.EditDialog = (ProtectionDeviceEditDialog)reference);
		builder.CloseComponent();
	}
}
