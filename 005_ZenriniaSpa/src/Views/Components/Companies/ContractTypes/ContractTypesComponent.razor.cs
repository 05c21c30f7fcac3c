/*
 * Lists contract types in a JavaScript-backed grid and routes the grid's command buttons to the
 * edit dialog or to deletion. OnInitialized initializes the view model and subscribes to its
 * DataChanged event. OnInitializedAsync then loads data through the application state facade and,
 * on success, raises _loadDataInGrid and requests a render. The following OnAfterRenderAsync, once
 * the grid reference is captured, sets up the columns and fills the grid. Later view model changes
 * push a fresh snapshot of the items into the grid, and Dispose removes the subscription and
 * disposes the grid.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.State;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Companies.ContractTypes
{
    public sealed class ContractTypesComponent : ComponentBase, IDisposable
    {
        /// <summary>
        /// Bridges the async load and the after-render step; it is cleared before awaiting setup so
        /// a render during that await does not start setup a second time.
        /// </summary>
        bool _loadDataInGrid;

        [Inject] IAppCommonsService AppCommons { get; set; }

        [Inject] ContractTypesComponentViewModel ViewModel { get; set; }

        JsGridBase<ContractTypeDataView> JsGrid { get; set; }

        ContractTypeEditDialog EditDialog { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (_loadDataInGrid)
            {
                _loadDataInGrid = false;
                await SetupGridAsync();
                // ToArray hands the grid a snapshot rather than the live collection.
                JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
            }
        }

        protected override void OnInitialized()
        {
            ViewModel.Init();
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        protected override async Task OnInitializedAsync()
        {
            var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.LoadDataFromStateAsync);
            // On a load error the flag stays false, so the grid is never set up or filled.
            if (error != null)
            {
                return;
            }

            _loadDataInGrid = true;
            StateHasChanged();
        }

        /// <summary>
        /// Adjusts widths of columns generated from field descriptors; unmatched fields keep their
        /// default width and columns with no field are left alone.
        /// </summary>
        void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field == null)
            {
                return;
            }

            FieldDescriptor field = args.Field;
            var column = args.Column;
            // Lowering the first letter lets a field called "Name" match "name" and get 100px.
            switch (UtilFormat.ToLowerFirst(field.Name))
            {
                case "id":
                    column.Width = "70px"; break;

                case "name":
                    column.Width = "100px"; break;
            }
        }

        void HandleCommandButtonClicked(GridBaseCommandArgs args)
        {
            // Every command runs inside RunAndCatch, so exceptions from the selection lookups or
            // view model calls go to the facade instead of out of the grid event.
            AppCommons.ApplicationStateFacade.RunAndCatch(() =>
            {
                switch (args.CommandType)
                {
                    case GridCommandType.Add:
                        OpenEditingWindow(ViewModel.GetNewItemForEdit());
                        break;

                    case GridCommandType.Edit:
                        {
                            long id = JsGrid.GetSingleSelectedId();
                            OpenEditingWindow(ViewModel.GetItemForEdit(id));
                            break;
                        }

                    // Copy uses the same single selection as Edit but asks the view model for a
                    // copy, so the dialog opens with a duplicate of the selected item.
                    case GridCommandType.Copy:
                        {
                            long id = JsGrid.GetSingleSelectedId();
                            OpenEditingWindow(ViewModel.GetItemAsCopy(id));
                            break;
                        }

                    case GridCommandType.Delete:
                        {
                            // Delete takes every selected id and goes straight to the view model
                            // without opening the dialog.
                            long[] ids = JsGrid.GetSelectedIds();
                            ViewModel.DeleteItems(ids);
                            break;
                        }
                }
            });
        }

        Task HandleViewModelDataChanged()
        {
            // A null grid means the first render has not captured it yet; the initial fill then
            // happens in OnAfterRenderAsync instead.
            if (JsGrid != null)
            {
                var dataItems = ViewModel.Data.DataItems.ToArray();
                JsGrid.SetDataSource(dataItems, true);
            }

            StateHasChanged();
            return Task.CompletedTask;
        }

        void OpenEditingWindow(ContractType2 entity)
        {
            // No close callback is passed, so this component hears nothing from the dialog; the
            // grid changes only through DataChanged.
            EditDialog.Show(entity);
        }

        async Task SetupGridAsync()
        {
            // The column layout comes from the catalogue entry for the view model's entity type,
            // with widths then adjusted per field by the handler.
            ITableDescriptor table = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
            await JsGrid.SetupAsync(table, HandleGridBaseColumnFromFieldCreated);
        }

        public void Dispose()
        {
            ViewModel.DataChanged -= HandleViewModelDataChanged;
            JsGrid?.Dispose();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-contract-types");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "as-contract-types__grid-section as-grid__section");
            builder.AddMarkupContent(4, "<div class=\"as-contract-types__grid-header as-grid__header\"></div>");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "as-contract-types__grid-container as-grid__container");
            builder.OpenComponent<JsGridBase<ContractTypeDataView>>(7);
            builder.AddAttribute(8, "GridId", "contract-types");
            builder.AddAttribute(9, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
            builder.AddComponentReferenceCapture(10, component => JsGrid = (JsGridBase<ContractTypeDataView>)component);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            // The dialog sits outside the grid markup and is always rendered, so EditDialog is
            // captured before any command can fire.
            builder.OpenComponent<ContractTypeEditDialog>(12);
            builder.AddComponentReferenceCapture(13, component => EditDialog = (ContractTypeEditDialog)component);
            builder.CloseComponent();
        }
    }
}
