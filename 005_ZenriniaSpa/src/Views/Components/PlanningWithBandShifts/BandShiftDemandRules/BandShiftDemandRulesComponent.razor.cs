/*
 * Displays band shift demand rules in a JavaScript grid and routes grid toolbar commands to the
 * view model and an edit dialog. Setup runs the view model's synchronous Init first, then its
 * asynchronous InitAsync. Only when InitAsync succeeds does it set a flag that makes the next
 * render configure the grid columns and load the current items. After that, the view model's
 * DataChanged event reloads the grid, and Dispose removes that handler. Errors during async
 * initialization become an error toast instead of propagating.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Metadata;
using System;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Spa.DataViews.PlanningWithBandShifts;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftDemandRules
{
    public sealed partial class BandShiftDemandRulesComponent : ComponentBase, IDisposable
    {
        /// <summary>
        /// Set only after InitAsync succeeds and cleared by the first render that sees it, so grid
        /// setup and the initial load run on one render rather than on every render.
        /// </summary>
        private bool _loadDataInGrid;

        [Inject]
        private ApplicationStateFacadeService ApplicationStateFacade { get; set; } = null!;

        [Inject]
        private BandShiftDemandRulesComponentViewModel ViewModel { get; set; } = null!;

        private JsGridBase<BandShiftDemandRuleDataView>? JsGrid { get; set; }

        private BandShiftDemandRuleEditDialog? EditDialog { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Grid setup and loading happen after rendering, not in the init methods.
            if (_loadDataInGrid)
            {
                _loadDataInGrid = false;

                await SetupGridAsync();

                if (JsGrid is not null)
                    JsGrid.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
            }

            await base.OnAfterRenderAsync(firstRender);
        }

        protected override void OnInitialized()
        {
            ViewModel.Init();
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        protected override async Task OnInitializedAsync()
        {
            try
            {
                await ViewModel.InitAsync();
                _loadDataInGrid = true;
            }
            catch (Exception ex)
            {
                ApplicationStateFacade.ShowToastError(ex);
            }
        }

        /// <summary>
        /// Gives each column built from a field the same 100px width; events without a field leave
        /// their column unchanged.
        /// </summary>
        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field is null)
            {
                return;
            }

            var column = args.Column;
            var fieldName = args.Field.Name;

            var width = "100px";

            column.Width = width;
        }

        private void HandleCommandButtonClicked(GridBaseCommandArgs args)
        {
            // Every command runs inside the facade's RunAndCatch.
            ApplicationStateFacade.RunAndCatch(() =>
            {
                switch (args.CommandType)
                {
                    // Copy passes the source id as the second argument, so the dialog knows which
                    // rule the copy came from; Edit and Add pass null.
                    case GridCommandType.Copy:
                        var idCopyFrom = JsGrid!.GetSingleSelectedId();
                        var itemForCopy = ViewModel.GetItemAsCopy(idCopyFrom);
                        OpenEditingWindow(itemForCopy, idCopyFrom);
                        break;

                    case GridCommandType.Edit:
                        var idSelected = JsGrid!.GetSingleSelectedId();
                        var entity = ViewModel.GetItemForEdit(idSelected);
                        OpenEditingWindow(entity, null);
                        break;

                    case GridCommandType.Add:
                        OpenEditingWindow(ViewModel.GetNewItemForEdit(), null);
                        break;

                    // Delete acts on all selected rows, whereas Copy and Edit use the single
                    // selected id.
                    case GridCommandType.Delete:
                        var selectedIds = JsGrid!.GetSelectedIds();
                        ViewModel.DeleteItems(selectedIds);
                        break;

                    default:
                        break;
                }
            });
        }

        /// <summary>
        /// Runs whenever the view model reports a change: it pushes the full current item list into
        /// the grid, then re-renders.
        /// </summary>
        private async Task HandleViewModelDataChanged()
        {
            if (JsGrid is not null)
                JsGrid.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
            StateHasChanged();
        }

        /// <summary>
        /// If no dialog instance is set, nothing opens.
        /// </summary>
        private void OpenEditingWindow(BandShiftDemandRule2 entity, long? idCopyFromBandShiftDemandRule)
        {
            EditDialog?.Show(entity, idCopyFromBandShiftDemandRule);
        }

        private async Task SetupGridAsync()
        {
            // Column layout comes from the static descriptor catalogue, keyed by the view model's
            // entity type.
            var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
            await JsGrid!.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
        }

        /// <summary>
        /// Unsubscribing stops the view model from calling back into a disposed component.
        /// </summary>
        public void Dispose()
        {
            JsGrid?.Dispose();
            ViewModel.DataChanged -= HandleViewModelDataChanged;
        }
    }
}
