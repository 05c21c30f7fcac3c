/*
 * Lists work risks in a JavaScript grid backed by the view model. Initialization loads the data
 * and subscribes to data changes. The grid is set up and filled on the first render after loading,
 * because the grid reference only exists once rendered. Toolbar commands open the edit dialog with
 * a new, copied or existing item, or delete the selected rows. View model change events push fresh
 * data into the grid, and disposal removes the subscription.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.HR.WorkRisks;

namespace Zenrinia.Spa.Views.Components.HR.WorkRisks
{
    public sealed partial class WorkRisksComponent : ComponentBase, IDisposable
    {
        [Inject] private IAppCommonsService Commons { get; set; }
        [Inject] private WorkRisksComponentViewModel ViewModel { get; set; }

        private JsGridBase<WorkRiskDataView> JsGrid { get; set; }
        private WorkRiskEditDialog EditDialog { get; set; }

        /// <summary>
        /// Set once data is loaded and cleared on the next render, so grid setup and the first fill
        /// happen only once.
        /// </summary>
        private bool _loadDataInGrid;

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);

            if (_loadDataInGrid)
            {
                // Cleared before awaiting setup, so renders that occur during setup do not start
                // it again.
                _loadDataInGrid = false;
                await SetupGridAsync();
                JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
            }
        }

        protected override void OnInitialized()
        {
            ViewModel.Init();
            // Removed again in Dispose so the view model stops calling this component.
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        protected override async Task OnInitializedAsync()
        {
            await ViewModel.LoadDataFromStateAsync();

            _loadDataInGrid = true;
        }

        private void HandleCommandButtonClicked(GridBaseCommandArgs args)
        {
            // The facade runs the command and catches its exceptions. Copy and Edit act on the
            // single selected row, Delete on every selected row, and other command types do
            // nothing.
            Commons.ApplicationStateFacade.RunAndCatch(() =>
                                                       {
                                                           switch (args.CommandType)
                                                           {
                                                               case GridCommandType.Copy:
                                                                   var id = JsGrid.GetSingleSelectedId();
                                                                   OpenEditingWindow(ViewModel.GetItemAsCopy(id));
                                                                   break;
                                                               case GridCommandType.Edit:
                                                                   id = JsGrid.GetSingleSelectedId();
                                                                   OpenEditingWindow(ViewModel.GetItemForEdit(id));
                                                                   break;
                                                               case GridCommandType.Add:
                                                                   OpenEditingWindow(ViewModel.GetNewItemForEdit());
                                                                   break;
                                                               case GridCommandType.Delete:
                                                                   var ids = JsGrid.GetSelectedIds();
                                                                   ViewModel.DeleteItems(ids);
                                                                   break;
                                                           }
                                                       });
        }

        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            // Columns without a backing field keep the grid defaults.
            if (args.Field == null)
            {
                return;
            }

            var field = args.Field;
            var column = args.Column;

            // Only the Id and Name columns get fixed widths; all others keep their default width.
            switch (field.Name)
            {
                case "Id":
                    column.Width = "70px";
                    break;

                case "Name":
                    column.Width = "150px";
                    break;
            }
        }

        private Task HandleViewModelDataChanged()
        {
            // The grid may not exist yet if data changes before the first render, hence the null
            // check.
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
            StateHasChanged();
            return Task.CompletedTask;
        }

        private void OpenEditingWindow(WorkRisk2 entity)
        {
            // No close callback is passed, so this component is not told how the dialog closed.
            EditDialog?.Show(entity);
        }

        private async Task SetupGridAsync()
        {
            var entityType = ViewModel.EntityType;
            // The column layout comes from the static descriptor for the view model's entity type,
            // with widths adjusted by the column callback.
            var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(entityType);

            await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
        }

        public void Dispose()
        {
            ViewModel.DataChanged -= HandleViewModelDataChanged;
            JsGrid?.Dispose();
        }
    }
}
