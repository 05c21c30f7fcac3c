using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Gallerio.Zenrinia.Metadata;
using System;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Spa.DataViews.AccessesTmc;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.State;

namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessAuthGroups
{
    /// <summary>
    /// Component to show a grid with TmcAccessAuth entities
    /// </summary>
    public sealed class TmcAccessAuthGroupsComponent : ComponentBase, IDisposable
    {
        #region Fields

        /// <summary>
        /// Makes the grid setup and first data load in OnAfterRenderAsync run only once, on the
        /// first render, since JsGrid is only bound after rendering.
        /// </summary>
        private bool _loadDataInGrid = true;

        #endregion

        #region Properties

        [Inject] private Services.Application.IAppCommonsService AppCommons { get; set; } = null!;
        [Inject] private TmcAccessAuthGroupsComponentViewModel ViewModel { get; set; } = null!;
        private JsGridBase<TmcAccessAuthGroupDataView> JsGrid { get; set; } = null!;
        private TmcAccessAuthGroupEditDialog EditDialog { get; set; } = null!;

        #endregion

        #region Overrides of ComponentBase

        /// <summary>
        /// Method invoked after each time the component has been rendered interactively
        /// and the UI updated.
        /// </summary>
        /// <param name="firstRender">
        /// Set to <c>true</c> if this is the first time <see cref="M:Microsoft.AspNetCore.Components.ComponentBase.OnAfterRenderAsync(System.Boolean)"></see> has been invoked
        /// on this component instance; otherwise <c>false</c>.
        /// </param>
        /// <returns>
        /// A <see cref="T:System.Threading.Tasks.Task"></see> representing any asynchronous operation.
        /// </returns>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The grid is set up after rendering because JsGrid is only assigned by the reference
            // capture during render.
            if (_loadDataInGrid)
            {
                // Cleared before the await so a render that arrives while setup is still running
                // does not set the grid up a second time.
                _loadDataInGrid = false;
                await SetupGridAsync();
                // Data is pushed only after SetupAsync has finished, so the grid already has its
                // columns when the rows arrive.
                JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
            }
        }

        /// <summary>
        /// Method invoked when the component is ready to start, having received its
        /// initial parameters from its parent in the render tree.
        /// </summary>
        protected override void OnInitialized()
        {
            ViewModel.Init();
            // Unsubscribed in Dispose; without that the view model would keep calling back into a
            // disposed component.
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        /// <summary>
        /// Method invoked when the component is ready to start, having received its
        /// initial parameters from its parent in the render tree.
        /// 
        /// Override this method if you will perform an asynchronous operation and
        /// want the component to refresh when that operation is completed.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Threading.Tasks.Task"></see> representing any asynchronous operation.
        /// </returns>
        protected override async Task OnInitializedAsync()
        {
            // RunWaitAndCatchAsync wraps the view model load so a failure there is handled by the
            // application state facade instead of escaping the lifecycle method.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.InitAsync);
        }

        /// <summary>
        /// Renders the component markup: the grid section and the edit dialog.
        /// </summary>
        /// <param name="builder">The render tree builder</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-tmc-access-auth-groups");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "as-tmc-access-auth-groups__grid-section as-grid__section");
            builder.AddMarkupContent(4, "<div class=\"as-tmc-access-auth-groups__grid-header as-grid__header\"></div>");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "as-tmc-access-auth-groups__grid-container as-grid__container");
            // Sequence numbers 0 to 12 must stay fixed and in order, since the render tree diff
            // matches frames by them.
            builder.OpenComponent<JsGridBase<TmcAccessAuthGroupDataView>>(7);
            builder.AddAttribute(8, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
            builder.AddAttribute(9, "GridId", "tmc-access-auth-groups");
            // JsGrid stays null until the first render, which is why the handlers use the
            // null-conditional call.
            builder.AddComponentReferenceCapture(10, value => JsGrid = (JsGridBase<TmcAccessAuthGroupDataView>)value);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<TmcAccessAuthGroupEditDialog>(11);
            builder.AddComponentReferenceCapture(12, value => EditDialog = (TmcAccessAuthGroupEditDialog)value);
            builder.CloseComponent();
        }

        #endregion

        #region Event Handlers

        private void HandleCommandButtonClicked(GridBaseCommandArgs args)
        {
            // The result is not awaited; the switch cases are synchronous, so they all run before
            // this returns.
            AppCommons.ApplicationStateFacade.RunAndCatch(() =>
            {
                switch (args.CommandType)
                {
                    case GridCommandType.Copy:
                    {
                        // Copy and Edit act on exactly one selected row, while Delete takes every
                        // selected id, which may be several.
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

        private static void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            // Columns without a field descriptor keep their default width.
            if (args.Field == null) return;

            FieldDescriptor field = args.Field;
            GridColumnDefinition column = args.Column;

            switch (field.Name)
            {
                case "Id":
                    column.Width = "70px";
                    break;
                // Mixes a string literal with nameof; renaming the property keeps this case in
                // step, while the literal cases do not follow renames.
                case "Name" or nameof(TmcAccessAuthGroupDataView.IdClockingTerminal):
                    column.Width = "150px";
                    break;
                case "LogicId":
                    column.Width = "80px";
                    break;
            }
        }

        private Task HandleViewModelDataChanged()
        {
            // Null before the first render; StateHasChanged still runs so the rest of the markup
            // refreshes.
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
            StateHasChanged();
            return Task.CompletedTask;
        }

        #endregion

        #region Methods
        
        private void OpenEditingWindow(TmcAccessAuthGroup entity, long? idCopyFromTmcAccessAuthGroup = null)
        {
            EditDialog?.Show(entity, idCopyFromTmcAccessAuthGroup);
        }

        private async Task SetupGridAsync()
        {
            var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
            await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
        }

        /// <summary>
        /// Event lifecycle management
        /// </summary>
        public void Dispose()
        {
            ViewModel.DataChanged -= HandleViewModelDataChanged;

            // Only the grid is disposed here; the view model is injected and so not disposed by
            // this component.
            JsGrid?.Dispose();
        }

        #endregion
    }
}
