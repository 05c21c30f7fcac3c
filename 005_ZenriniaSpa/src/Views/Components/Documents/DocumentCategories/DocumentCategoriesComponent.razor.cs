/*
 * Shows the document categories in a grid fed by a view model that reads them from shared state.
 * Initialization runs the view model's Init, subscribes to its DataChanged event and loads the
 * data. The render after the load sets up the grid columns and fills the grid, and each later
 * DataChanged refills it. Toolbar commands either open the edit dialog with a new, existing or
 * copied category or delete the selected rows. Dispose removes the subscription and releases the
 * grid.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Docs;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Docs;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Documents.DocumentCategories.DocumentCategoryEdit;
using Zenrinia.Spa.State;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentCategories
{
    /// <summary>
    /// Componente para mostrar la clase de documento que reciben las reglas de aplicación de ficheros plantilla.
    /// Ej.: "Pedidos" puede ser la clase de documento que se asigna a "Revisado Cliente", "Pendiente Rev. Cliente", etc...
    /// </summary>
    public sealed partial class DocumentCategoriesComponent : ComponentBase, System.IDisposable
    {
        /// <summary>
        /// Set once the initial load has finished and cleared by the first render that sees it, so
        /// the grid is set up and filled only once, after a render has assigned the grid reference.
        /// </summary>
        private bool _loadDataInGrid;

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private DocumentCategoriesComponentViewModel ViewModel { get; set; }

        private JsGridBase<DocumentCategoryDataView> JsGrid { get; set; } = null!;

        private DocumentCategoryEditDialog EditDialog { get; set; } = null!;

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (_loadDataInGrid)
            {
                // Cleared before the awaits, so a render that happens while the setup is running
                // does not start the setup a second time.
                _loadDataInGrid = false;

                await SetupGridAsync();

                JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
            }
        }

        protected override void OnInitialized()
        {
            // Init runs before the load in OnInitializedAsync, which Blazor calls after this
            // method.
            ViewModel.Init();
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        protected override async Task OnInitializedAsync()
        {
            // A load failure goes through the shared error handling; the grid is still set up
            // afterwards.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.LoadDataFromStateAsync);

            // The flag is read by OnAfterRenderAsync in the render that follows this method.
            _loadDataInGrid = true;
        }

        private void HandleCommandButtonClicked(GridBaseCommandArgs args)
        {
            // The switch runs inside the facade's RunAndCatch, so an exception from reading the
            // selection or from the view model goes to the shared error handling and not out of
            // the click handler.
            AppCommons.ApplicationStateFacade.RunAndCatch(() =>
            {
                switch (args.CommandType)
                {
                    case GridCommandType.Add:
                        OpenEditingWindow(ViewModel.GetNewItemForEdit());
                        break;

                    case GridCommandType.Edit:
                        // Edit and Copy act on the single selected row, while Delete takes every
                        // selected id.
                        var idForEdit = JsGrid.GetSingleSelectedId();
                        OpenEditingWindow(ViewModel.GetItemForEdit(idForEdit));
                        break;

                    case GridCommandType.Copy:
                        var idForCopy = JsGrid.GetSingleSelectedId();
                        OpenEditingWindow(ViewModel.GetItemAsCopy(idForCopy));
                        break;

                    case GridCommandType.Delete:
                        var idsToDelete = JsGrid.GetSelectedIds();
                        ViewModel.DeleteItems(idsToDelete);
                        break;

                    // Other command types do nothing here.
                    default:
                        break;
                }
            });
        }

        /// <summary>
        /// Only the Id and Name columns get fixed widths, 70px and 200px. Other columns, and
        /// arguments without a field, are left as the grid created them.
        /// </summary>
        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field is null)
            {
                return;
            }

            var field = args.Field;
            var colDef = args.Column;

            switch (field.Name)
            {
                case nameof(DocumentCategoryDataView.Id):
                    colDef.Width = "70px";
                    break;

                case nameof(DocumentCategoryDataView.Name):
                    colDef.Width = "200px";
                    break;
            }
        }

        /// <summary>
        /// Handler of the view model's DataChanged event: it refills the grid from the current
        /// items and re-renders. It does no asynchronous work, so it returns a completed task.
        /// </summary>
        private Task HandleViewModelDataChanged()
        {
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
            StateHasChanged();

            return Task.CompletedTask;
        }

        /// <summary>
        /// No close callback is passed, so nothing in this component runs when the dialog closes.
        /// </summary>
        private void OpenEditingWindow(DocumentCategory2 entity)
        {
            EditDialog?.Show(entity);
        }

        private async Task SetupGridAsync()
        {
            // The column layout comes from the static table descriptor for the view model's entity
            // type, and each column created from it passes through
            // HandleGridBaseColumnFromFieldCreated.
            var descriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
            await JsGrid.SetupAsync(descriptor, HandleGridBaseColumnFromFieldCreated);
        }

        public void Dispose()
        {
            // Unsubscribing stops the injected view model from calling into this component after
            // disposal.
            ViewModel.DataChanged -= HandleViewModelDataChanged;
            JsGrid?.Dispose();
        }
    }

    /// <summary>
    /// Grid view model for DocumentCategory2 entities, backed by the shared document-categories
    /// state that it hands to the base class.
    /// </summary>
    public class DocumentCategoriesComponentViewModel : BaseSharedStateGridViewModel<DocumentCategoryDataView, DocumentCategory2>
    {
        public DocumentCategoriesComponentViewModel(IAppCommonsService appCommonsService, State.Docs.DocumentCategoriesSharedStateService documentCategoriesState) : base(appCommonsService, documentCategoriesState)
        {
        }

        /// <summary>
        /// Loads the categories from the shared state; a failure is returned rather than thrown.
        /// </summary>
        public async Task<Exception> LoadDataAsync()
        {
            try
            {
                await LoadDataFromStateAsync();
                return null;
            }
            catch (Exception ex)
            {
                return ex;
            }
        }
    }
}
