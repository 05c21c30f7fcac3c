/*
 * Shows user messages in a JavaScript-backed grid and keeps that grid in step with an injected
 * view model. OnInitialized initializes the view model and subscribes to its DataChanged event.
 * OnInitializedAsync then loads data through the application state facade. When loading succeeds,
 * the next OnAfterRenderAsync sets up the grid from the entity's table descriptor and fills it.
 * Later data changes refill the grid and re-render, and Dispose unsubscribes and disposes the
 * grid.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Application;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.Application.UserMessages
{
    public sealed class UserMessagesComponent : ComponentBase, IDisposable
    {
        /// <summary>
        /// Set only when the initial load succeeds, and consumed once in OnAfterRenderAsync,
        /// because the grid reference exists only after a render has captured it.
        /// </summary>
        private bool _loadDataInGrid;

        [Inject]
        private IAppCommonsService Commons { get; set; } = null!;

        [Inject]
        private UserMessagesComponentViewModel ViewModel { get; set; } = null!;

        /// <summary>
        /// Assigned by the reference capture in BuildRenderTree, so it stays null until the first
        /// render has run.
        /// </summary>
        JsGridBase<UserMessageDataView>? JsGrid { get; set; }


        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (_loadDataInGrid)
            {
                // Cleared before the await, so a render that completes while setup is still
                // running does not start a second setup.
                _loadDataInGrid = false;

                await SetupGridAsync();
                
                var plainData = ViewModel.Data.DataItems.ToArray();
                JsGrid?.SetDataSource(plainData,false);
            }
        }
        
        protected override void OnInitialized()
        {
            ViewModel!.Init();
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        protected override async Task OnInitializedAsync()
        {
            // The facade returns the caught exception instead of throwing it, so null means the
            // data loaded and the grid may be filled.
            var exception = await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.LoadDataFromStateAsync);
            if (exception == null)
            {
                _loadDataInGrid = true;
            }
        }

        private void HandleCommandButtonClicked(GridBaseCommandArgs args)
        {
            // Running the command through RunAndCatch keeps a failing grid call or delete inside
            // the facade's error handling instead of escaping the event callback.
            Commons.ApplicationStateFacade.RunAndCatch(() =>
            {
                switch (args.CommandType)
                {
                    case GridCommandType.Custom:
                        break;
                    case GridCommandType.Edit:
                        var id = JsGrid!.GetSingleSelectedId();

                        break;
                    case GridCommandType.Copy:
                        var id2 = JsGrid!.GetSingleSelectedId();

                        break;
                    case GridCommandType.Delete:
                        // Delete acts on every selected row, while Edit and Copy read a single
                        // selected id.
                        var ids = JsGrid!.GetSelectedIds();
                        ViewModel.DeleteItems(ids);

                        break;
                    default:
                        return;
                }
            });
        }

        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            // Columns with no field are left as the grid created them. Only Id, Title and Body get
            // fixed widths; every other field keeps its default.
            if (args.Field is null) return;

            var field = args.Field;
            var gridColumnDefinition = args.Column;

            switch (field.Name)
            {
                case nameof(UserNotification.Id):
                    gridColumnDefinition.Width = "70px";
                    break;
                case nameof(UserNotification.Title):
                case nameof(UserNotification.Body):
                    gridColumnDefinition.Width = "150px";
                    break;
                default:
                    return;
            }
        }

        private Task HandleViewModelDataChanged()
        {
            // Changes that arrive before the first render are ignored here; the initial data is
            // pushed by OnAfterRenderAsync instead.
            if (JsGrid is null) return Task.CompletedTask;

            var plainData = ViewModel.Data.DataItems.ToArray();
            JsGrid.SetDataSource(plainData);

            this.StateHasChanged();

            return Task.CompletedTask;
        }


        private void OpenEditingWindow(UserNotification entity)
        {
        }

        private async Task SetupGridAsync()
        {
            // The descriptor chosen by the view model's entity type drives the columns, and each
            // created column passes through HandleGridBaseColumnFromFieldCreated.
            var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel!.EntityType);
            await JsGrid!.SetupAsync(
                tableDescriptor,
                HandleGridBaseColumnFromFieldCreated
            );
        }

        public void Dispose()
        {
            // Unsubscribing stops the view model from calling back into this component after it
            // has been disposed.
            ViewModel!.DataChanged -= HandleViewModelDataChanged;
            JsGrid?.Dispose();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed literals per source position, which lets Blazor's diffing
            // match elements between renders.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-user-messages");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "as-user-messages__grid-section as-grid__section");
            builder.AddMarkupContent(4, "<div class=\"as-user-messages__grid-header as-grid__header\"></div>\r\n        ");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "as-user-messages__grid-container as-grid__container");

            builder.OpenComponent<JsGridBase<UserMessageDataView>>(7);
            builder.AddAttribute(8, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
            builder.AddAttribute(9, "GridId", "user-messages");
            // Stores the rendered grid instance so the handlers and setup can call it directly.
            builder.AddComponentReferenceCapture(10, value => JsGrid = (JsGridBase<UserMessageDataView>)value);
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

    }
}
