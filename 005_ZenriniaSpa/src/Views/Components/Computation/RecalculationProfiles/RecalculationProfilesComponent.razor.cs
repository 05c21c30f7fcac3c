/*
 * Lists recalculation profiles in a JavaScript grid and opens the edit dialog for add, edit and
 * copy. On initialisation the view model is set up and subscribed to. Its data is loaded, and a
 * flag then defers grid setup to the next render, when the grid reference has been captured. Grid
 * command buttons are routed to view model calls or to the dialog. Later data changes from the
 * view model replace the grid's data source, and Dispose removes the subscription.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Zenrinia.Spa.DataViews.Recalculations;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Bases.Window;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Gallerio.Zenrinia.Metadata;
using System.Linq;
using Zenrinia.Spa.Resources;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.Model;

namespace Zenrinia.Spa.Views.Components.Computation.RecalculationProfiles {
    public sealed class RecalculationProfilesComponent : ComponentBase, IDisposable {

        #region Variables privadas

        [Inject] private ILogger<RecalculationProfilesComponent> Logger { get; set; } = default!;
        [Inject] private IAppCommonsService AppCommons { get; set; } = default!;
        [Inject] private RecalculationProfilesComponentViewModel ViewModel { get; set; } = default!;

        #endregion

        #region Variables públicas

        private JsGridBase<RecalculationProfileDataView>? JsGrid { get; set; }
        private RecalculationProfileEditDialog? EditDialog { get; set; }

        /// <summary>
        /// Set once data is loaded, then consumed by OnAfterRenderAsync so the grid is set up and
        /// filled only once.
        /// </summary>
        private bool _loadDataInGrid;

        #endregion

        #region Métodos del ciclo de vida de Blazor

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-recalculation-profiles");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "as-recalculation-profiles__grid-section as-grid__section");
            builder.AddMarkupContent(4, "<div class=\"as-recalculation-profiles__grid-header as-grid__header\"></div>");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "as-recalculation-profiles__grid-container as-grid__container");
            builder.OpenComponent<JsGridBase<RecalculationProfileDataView>>(7);
            builder.AddAttribute(8, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
            builder.AddAttribute(9, "GridId", "recalculation-profiles");
            builder.AddComponentReferenceCapture(10, component => JsGrid = (JsGridBase<RecalculationProfileDataView>)component);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<RecalculationProfileEditDialog>(12);
            builder.AddComponentReferenceCapture(13, component => EditDialog = (RecalculationProfileEditDialog)component);
            builder.CloseComponent();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender) {
            // The grid reference only exists after rendering, so setup and the first data load
            // wait here rather than in OnInitializedAsync.
            if (_loadDataInGrid) {
                _loadDataInGrid = false;
                await SetupGridAsync();
                var dataItems = ViewModel.Data.DataItems.ToArray();
                JsGrid?.SetDataSource(dataItems, false);
            }
        }

        protected override void OnInitialized() {
            ViewModel.Init();
            // This handler pushes later data changes into the grid. Dispose removes it.
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        protected override async Task OnInitializedAsync() {
            await ViewModel.LoadDataFromStateAsync();
            _loadDataInGrid = true;
        }

        #endregion

        #region Métodos privados

        private void HandleCommandButtonClicked(GridBaseCommandArgs args) {
            // Any exception from a command is caught by the application state facade instead of
            // escaping the grid event.
            AppCommons.ApplicationStateFacade.RunAndCatch(() => {
                switch (args.CommandType) {
                    case GridCommandType.Edit: {
                            var id = JsGrid!.GetSingleSelectedId();
                            // Edit and Copy act on a single selected row id taken from the grid.
                            OpenEditingWindow(ViewModel.GetItemForEdit(id), null);
                            break;
                        }

                    case GridCommandType.Add: {
                            OpenEditingWindow(ViewModel.GetNewItemForEdit(), null);
                            break;
                        }

                    case GridCommandType.Copy: {
                            var id = JsGrid!.GetSingleSelectedId();
                            // The selected id is passed on as the copy source, so the dialog loads
                            // that profile's assignments into the new one.
                            OpenEditingWindow(ViewModel.GetItemAsCopy(id), id);
                            break;
                        }

                    case GridCommandType.Delete: {
                            var ids = JsGrid!.GetSelectedIds();
                            // Delete passes every selected id at once. Command types not listed
                            // here are ignored.
                            ViewModel.DeleteItems(ids);
                            break;
                        }
                }
            });
        }

        /// <summary>
        /// Called for each column the grid builds from the table descriptor. Columns without a
        /// field keep their default width. For example, "id" gets 70px, "description" 200px, and
        /// any other field 100px.
        /// </summary>
        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args) {
            if (args.Field is null) { return; }
            var field = args.Field;
            var columnDef = args.Column;

            columnDef.Width = field.Name switch {
                "id" => "70px",
                "description" => "200px",
                _ => "100px"
            };
        }

        /// <summary>
        /// No closed callback is passed, so this component receives no notification when the dialog
        /// closes. Failures while showing the dialog, including the argument check in ShowAsync,
        /// are logged here.
        /// </summary>
        private async void OpenEditingWindow(RecalculationProfile2 entity, long? idCopyFromRecalculationProfile) {
            try {
                await EditDialog!.ShowAsync(entity, idCopyFromRecalculationProfile);
            }
            catch (Exception ex) {
                Logger.LogError(ex, "Error opening user editing dialog.");
            }
        }

        private async Task SetupGridAsync() {
            // Columns come from the static descriptor of the view model's entity type, with widths
            // adjusted by the callback.
            var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
            await JsGrid!.SetupAsync(tableDescriptor,
                HandleGridBaseColumnFromFieldCreated);
        }

        private Task HandleViewModelDataChanged() {
            // The whole data source is replaced, and a re-render follows so the rest of the
            // component stays in step.
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
            StateHasChanged();

            return Task.CompletedTask;
        }

        #endregion

        #region Métodos públicos

        public void Dispose() {
            // The subscription is removed so the view model no longer calls into this component
            // after it is gone.
            ViewModel.DataChanged -= HandleViewModelDataChanged;
            JsGrid?.Dispose();
        }

        #endregion
    }
}
