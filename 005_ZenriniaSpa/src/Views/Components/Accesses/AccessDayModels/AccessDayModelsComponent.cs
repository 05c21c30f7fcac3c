/*
 * A Blazor page section that lists access day models in a JavaScript-backed grid and opens an edit
 * dialog from grid commands. On initialization the view model is set up and its DataChanged event
 * is hooked. Data is then loaded through the application state facade, and a successful load flags
 * the next after-render to set up the grid columns and fill the rows. Grid commands call the view
 * model to copy, edit, add or delete items. Later view model changes push fresh rows into the
 * grid. Dispose releases the grid and unhooks the event.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.DataViews.Accesses;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.ViewModels;


namespace Zenrinia.Spa.Views.Components.Accesses.AccessDayModels
{
    public sealed class AccessDayModelsComponent : ComponentBase, IDisposable
    {
        #region private variables and properties

        #region Injectable properties

        [Inject]
        private ApplicationStateFacadeService          ApplicationStateFacade { get; set; }

        [Inject]
        private AccessDayModelsComponentViewModel           ViewModel              { get; set; }

        #endregion

        #region Components

        private JsGridBase<AccessDayModelDataView> JsGrid     { get; set; }

        private AccessDayModelEditDialog          EditDialog { get; set; }

        /// <summary>
        /// Set only when the initial load succeeds and cleared on first use, so grid setup and the
        /// first fill happen exactly once.
        /// </summary>
        private bool _loadDataInGrid;

        #endregion

        #endregion

        #region Lifecycle events

        /// <summary>
        /// Grid setup waits for a render because the JsGrid reference exists only after the grid
        /// component has rendered and been captured.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (!_loadDataInGrid) return;

            _loadDataInGrid = false;

            await SetupGridAsync();

            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
        }

        protected override void OnInitialized()
        {
            // Init runs before the DataChanged subscription and before OnInitializedAsync starts
            // loading.
            ViewModel.Init();

            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        protected override async Task OnInitializedAsync()
        {
            // A null result from the facade is treated as success; any other result leaves the
            // grid unset and empty.
            _loadDataInGrid = await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.LoadDataFromStateAsync) is null;
        }

        #endregion

        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-access-day-models");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "as-access-day-models__grid-section as-grid__section");
            builder.AddMarkupContent(4, "<div class=\"as-access-day-models__grid-header as-grid__header\"></div>");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "as-access-day-models__grid-container as-grid__container");

            builder.OpenComponent<JsGridBase<AccessDayModelDataView>>(7);
            builder.AddAttribute(8, "GridId", "access-day-models");
            // The grid reports its command buttons here, and HandleCommandButtonClicked maps them
            // to view model calls.
            builder.AddAttribute(9, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
            builder.AddComponentReferenceCapture(10, component => JsGrid = (JsGridBase<AccessDayModelDataView>)component);
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The dialog stays in the tree at all times; it renders nothing until Show is called
            // on the captured reference.
            builder.OpenComponent<AccessDayModelEditDialog>(12);
            builder.AddComponentReferenceCapture(13, component => EditDialog = (AccessDayModelEditDialog)component);
            builder.CloseComponent();
        }

        #endregion

        #region Event handlers


        /// <summary>
        /// Passed to grid setup. Description columns get 200px, every other field-based column
        /// 100px, and columns with no field keep their width.
        /// </summary>
        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field == null) return;
            
            args.Column.Width = args.Field.Name == nameof(AccessDayModelDataView.Description) ? "200px" : "100px";
        }
        

        private void HandleCommandButtonClicked(GridBaseCommandArgs args)
        {
            // Each command runs inside the facade's RunAndCatch, so errors from the selection or
            // the view model go to the facade rather than out of the grid callback.
            ApplicationStateFacade.RunAndCatch(() =>
            {
                switch (args.CommandType)
                {
                    // Copy and Edit both act on the single selected row, one through a copy and
                    // one through an edit item. Add starts from a new item. Delete takes every
                    // selected id and skips the dialog. Any other command type does nothing.
                    case GridCommandType.Copy:
                        var idModify = JsGrid.GetSingleSelectedId();
                        var entityModify = ViewModel.GetItemAsCopy(idModify);
                        OpenEditingWindow(entityModify);
                        break;
                        
                    case GridCommandType.Edit:
                        var idEdit = JsGrid.GetSingleSelectedId();
                        var entityEdit = ViewModel.GetItemForEdit(idEdit);
                        OpenEditingWindow(entityEdit);
                        break;
                        
                    case GridCommandType.Add:
                        var entityAdd = ViewModel.GetNewItemForEdit();
                        OpenEditingWindow(entityAdd);
                        break;
                        
                    case GridCommandType.Delete:
                        var idsDelete = JsGrid.GetSelectedIds();
                        ViewModel.DeleteItems(idsDelete);
                        break;
                }
            });
        }


        #endregion

        #region Methods

        /// <summary>
        /// Runs on each view model DataChanged; it replaces the grid rows and re-renders, doing
        /// nothing to the grid if it has not been captured yet.
        /// </summary>
        private Task HandleViewModelDataChanged()
        {
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
            StateHasChanged();

            return Task.CompletedTask;
        }

        private void OpenEditingWindow(AccessDayModel2 entity)
        {
            // If the dialog reference has not been captured yet, nothing opens.
            EditDialog?.Show(entity);
        }

        /// <summary>
        /// Columns come from the table descriptor for AccessDayModel2, with widths adjusted per
        /// column by HandleGridBaseColumnFromFieldCreated.
        /// </summary>
        private async Task SetupGridAsync()
        {
            await JsGrid.SetupAsync(TableDescriptorsStaticCatalogue.GetTableDescriptor<AccessDayModel2>(),
                                    HandleGridBaseColumnFromFieldCreated);
        }

        #endregion

        #region Disposable

        /// <summary>
        /// Unhooking DataChanged stops later view model changes from reaching this disposed
        /// component.
        /// </summary>
        public void Dispose()
        {
            JsGrid?.Dispose();
            ViewModel.DataChanged -= HandleViewModelDataChanged;
        }

        #endregion
    }
}
