/*
 * Lists sanitary attributes in a JavaScript-backed grid and routes its add, copy, edit and delete
 * commands to the view model and an edit dialog. OnInitialized prepares the view model and
 * subscribes to its DataChanged event, and OnInitializedAsync then loads data from shared state
 * and raises a flag. The next OnAfterRenderAsync, when the grid reference exists, consumes that
 * flag to configure columns from the table descriptor and fill the grid. Later changes reach the
 * grid through DataChanged, and Dispose unsubscribes and disposes the grid.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Gallerio.Zenrinia.Metadata;
using Gallerio.Zenrinia.DomainModel.HR;


namespace Zenrinia.Spa.Views.Components.HR.SanitaryAttributes
{
    public sealed class SanitaryAttributesComponent : ComponentBase, IDisposable
    {
        /// <summary>
        /// Set once data has loaded and cleared on first use, so grid setup runs a single time and
        /// only after both the data and a rendered grid exist.
        /// </summary>
        bool _loadDataInGrid;

        [Inject]
        private SanitaryAttributesComponentViewModel ViewModel { get; set; }

        [Inject]
        private IAppCommonsService Commons { get; set; }

        private JsGridBase<SanitaryAttributeDataView> JsGrid { get; set; }

        private SanitaryAttributeEditDialog EditDialog { get; set; }


        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (_loadDataInGrid)
            {
                _loadDataInGrid = false;
                await SetupGridAsync();
                // The items are copied into an array before being handed to the grid.
                JsGrid?.SetDataSource((ViewModel.Data.DataItems).ToArray());
            }
        }

        protected override void OnInitialized()
        {
            ViewModel.Init();
            // Paired with the unsubscribe in Dispose.
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        protected override async Task OnInitializedAsync()
        {
            await ViewModel.LoadDataFromStateAsync();

            _loadDataInGrid = true;
        }



        /// <summary>
        /// RunAndCatch lets the facade deal with exceptions from selection lookups or the view
        /// model. Command types not listed are ignored.
        /// </summary>
        private void HandleCommandButtonClicked(GridBaseCommandArgs args)
        {
            Commons.ApplicationStateFacade.RunAndCatch(() =>
            {
                switch (args.CommandType)
                {
                    case GridCommandType.Copy:
                        {
                            // Copy and Edit both act on the single selected row, while Delete
                            // takes every selected id.
                            long id = JsGrid.GetSingleSelectedId();
                            OpenEditingWindow(ViewModel.GetItemAsCopy(id));
                            break;
                        }

                    case GridCommandType.Edit:
                        {
                            long id = JsGrid.GetSingleSelectedId();
                            OpenEditingWindow(ViewModel.GetItemForEdit(id));
                            break;
                        }

                    case GridCommandType.Add:
                        {
                            OpenEditingWindow(ViewModel.GetNewItemForEdit());
                            break;
                        }

                    case GridCommandType.Delete:
                        {
                            long[] ids = JsGrid.GetSelectedIds();
                            ViewModel.DeleteItems(ids);
                            break;
                        }
                }
            });
        }

        /// <summary>
        /// Sets fixed widths by field name: Id gets 70px, and Name and AttributeType get 150px.
        /// Other fields keep the grid's default, and events without a field are skipped.
        /// </summary>
        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field is null)
            {
                return;
            }

            FieldDescriptor field = args.Field;
            GridColumnDefinition column = args.Column;

            switch (field.Name)
            {
                case "Id":
                    column.Width = "70px";
                    break;
                case "Name":
                case "AttributeType":
                    column.Width = "150px";
                    break;
                    
                default:
                    break;
            }
        }

        private Task HandleViewModelDataChanged()
        {
            // The grid reference is read into a local and checked, since the event can fire before
            // the grid has been captured.
            JsGridBase<SanitaryAttributeDataView> jsGrid = JsGrid;
            if (jsGrid is not null)
            {
                jsGrid.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
            }
            // Re-renders the component after the grid has received the new items.
            StateHasChanged();
            return Task.CompletedTask;
        }

        private void OpenEditingWindow(SanitaryAttribute2 entity)
        {
            // Does nothing before the dialog reference is captured during rendering.
            EditDialog?.Show(entity);
        }

        private async Task SetupGridAsync()
        {
            // Columns come from the static catalogue entry for the view model's entity type, and
            // each generated column passes through HandleGridBaseColumnFromFieldCreated.
            ITableDescriptor tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
            await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
        }

        public void Dispose()
        {
            // Without this the view model's event would keep calling into a disposed component.
            ViewModel.DataChanged -= HandleViewModelDataChanged;
            JsGrid?.Dispose();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-sanitary-attributes");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "as-sanitary-attributes__grid-section as-grid__section");
            builder.AddMarkupContent(4, "<div class=\"as-sanitary-attributes__grid-header as-grid__header\"></div>");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "as-sanitary-attributes__grid-container as-grid__container");
            // The grid's command clicks feed HandleCommandButtonClicked, and its captured
            // reference is what SetupGridAsync and the selection lookups use.
            builder.OpenComponent<JsGridBase<SanitaryAttributeDataView>>(7);
            builder.AddAttribute(8, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
            builder.AddAttribute(9, "GridId", "sanitary-attributes");
            builder.AddComponentReferenceCapture(10, component => JsGrid = (JsGridBase<SanitaryAttributeDataView>)component);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            // The edit dialog sits outside the grid markup, and its captured reference is what
            // OpenEditingWindow calls.
            builder.OpenComponent<SanitaryAttributeEditDialog>(11);
            builder.AddComponentReferenceCapture(12, component => EditDialog = (SanitaryAttributeEditDialog)component);
            builder.CloseComponent();
        }
    }
}
