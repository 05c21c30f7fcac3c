/*
 * Lists meal categories in a JavaScript-backed grid and opens an edit dialog for adding, editing
 * or copying them. OnInitialized prepares the view model and subscribes to its DataChanged event.
 * OnInitializedAsync then loads data from shared state through the application state facade. When
 * that load returns no errors, a flag defers grid setup and the first data fill to the next
 * OnAfterRenderAsync, because the grid reference is only captured during rendering. Grid command
 * buttons are routed to the view model. Later data changes refill the grid and re-render, and
 * Dispose removes the subscription.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Canteen;
using System;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Spa.DataViews.Canteen;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.Canteen.MealCategories
{
  public sealed class MealCategoriesComponent : ComponentBase, IDisposable
  {
    #region Injects

    [Inject]
    private IAppCommonsService AppCommons { get; set; }

    [Inject]
    private MealCategoriesComponentViewModel ViewModel { get; set; }

    #endregion

    /// <summary>
    /// Set only by OnInitializedAsync after an error-free load, and consumed once by
    /// OnAfterRenderAsync.
    /// </summary>
    private bool _loadDataInGrid = false;

    private JsGridBase<MealCategoryDataView> JsGrid { get; set; }
    private MealCategoryEditDialog EditDialog { get; set; }

    #region Protected methods

    /// <inheritdoc />
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
      if (_loadDataInGrid)
      {
        // Cleared before the await, so a render that completes while setup is still running does
        // not start a second setup.
        _loadDataInGrid = false;
        // Columns are configured from the table descriptor before any rows are assigned; the first
        // fill drops any previous selection.
        await SetupGridAsync();
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), preserveSelection: false);
      }
    }

    /// <inheritdoc />
    protected override void OnInitialized()
    {
      ViewModel.Init();
      ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    /// <inheritdoc />
    protected override async Task OnInitializedAsync()
    {
      // A non-null result means the load failed, so the grid is left unset and empty.
      var errors = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
      {
        await ViewModel.LoadDataFromStateAsync();
      });
      _loadDataInGrid = errors == null;
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
      builder.OpenElement(0, "div");
      builder.AddAttribute(1, "class", "as-meal-categories");

      builder.OpenElement(2, "div");
      builder.AddAttribute(3, "class", "as-meal-categories__grid-section as-grid__section");
      builder.AddMarkupContent(4, "<div class=\"as-meal-categories__grid-header as-grid__header\"></div>");

      builder.OpenElement(5, "div");
      builder.AddAttribute(6, "class", "as-meal-categories__grid-container as-grid__container");
      builder.OpenComponent<JsGridBase<MealCategoryDataView>>(7);
      builder.AddAttribute(8, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
      builder.AddAttribute(9, "CssClass", "as-meal-categories__grid");
      builder.AddAttribute(10, "GridId", "meal-categories");
      // JsGrid stays null until this capture runs after the first render, which is why the grid is
      // touched only in OnAfterRenderAsync and through null checks.
      builder.AddComponentReferenceCapture(11, value => JsGrid = (JsGridBase<MealCategoryDataView>)value);
      builder.CloseComponent();
      builder.CloseElement();

      builder.CloseElement();
      builder.CloseElement();

      builder.OpenComponent<MealCategoryEditDialog>(12);
      builder.AddComponentReferenceCapture(13, value => EditDialog = (MealCategoryEditDialog)value);
      builder.CloseComponent();
    }

    #endregion

    #region Private methods
    /// <summary>
    /// Edit and Copy act on the single selected row, while Delete takes every selected id; all
    /// cases run inside the facade's RunAndCatch.
    /// </summary>
    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
      AppCommons.ApplicationStateFacade.RunAndCatch(() =>
      {
        switch (args.CommandType)
        {
          case GridCommandType.Add:
            OpenEditingWindow(ViewModel.GetNewItemForEdit());
            break;

          case GridCommandType.Edit:
            {
              var id = JsGrid.GetSingleSelectedId();
              OpenEditingWindow(ViewModel.GetItemForEdit(id));
            }
            break;

          case GridCommandType.Copy:
            {
              var id = JsGrid.GetSingleSelectedId();
              OpenEditingWindow(ViewModel.GetItemAsCopy(id));
            }
            break;

          case GridCommandType.Delete:
            {
              var ids = JsGrid.GetSelectedIds();
              ViewModel.DeleteItems(ids);
            }
            break;
        }
      });
    }
    private void OpenEditingWindow(MealCategory2 mealCategory)
    {
      // No closed callback is passed, so the dialog's result is not handled here.
      EditDialog?.Show(mealCategory);
    }
    /// <summary>
    /// Unlike the initial fill, this call leaves preserveSelection at the grid's default.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
      JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
      StateHasChanged();
      return Task.CompletedTask;
    }
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
      // Columns created without a field keep their width unchanged.
      if (args.Field is null)
      {
        return;
      }

      var column = args.Column;

      // The Name column gets 200px and every other field column gets 100px.
      column.Width = args.Field.Name switch
      {
        nameof(MealCategory2.Name) => "200px",
        _ => "100px",
      };
    }

    private async Task SetupGridAsync()
    {
      // Column metadata comes from the static catalogue, looked up by the view model's entity
      // type.
      var tableDescriptor = Gallerio.Zenrinia.Metadata.TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
      await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }
    #endregion

    #region Implementation: IDisposable
    /// <inheritdoc />
    public void Dispose()
    {
      // Unsubscribing stops the view model from calling back into this component after disposal.
      ViewModel.DataChanged -= HandleViewModelDataChanged;
      JsGrid?.Dispose();
    }
    #endregion

  }
}
