/*
 * Shows a horizontal splitter with an employee tree on the left and a JavaScript-backed results
 * grid on the right, whose left toolbar holds a search form. Form controls write straight into the
 * injected view model. Clicking search reads employee ids from the tree, runs the view model's
 * search inside the application state facade's Processing wrapper, and then pushes the view
 * model's rows into the grid. The grid and tree references exist only after the first render, so
 * grid schema setup and the first data load wait for OnAfterRenderAsync. The view model's
 * DataChanged event also refreshes the grid and re-renders the component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;

using Zenrinia.Spa.DataViews.Stats;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.JsGrid;

using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.Views.Components.Companies;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.Stats.Results
{
    public class ResultsComponent : ComponentBase
    {
        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private ResultsComponentViewModel ViewModel { get; set; }

        [Inject]
        private IdProviderService IdProvider { get; set; }

        /// <summary>
        /// Set by the reference capture in BuildRenderTree, so it is null until the first render
        /// has been applied, which is why the data-pushing paths check it.
        /// </summary>
        private JsGridBase<ResultDataView> JsGrid { get; set; }

        /// <summary>
        /// Captured the same way as JsGrid; PerformSearchAndManageResultAsync reads it without a
        /// null check, and the search button that leads there only exists once the tree has
        /// rendered.
        /// </summary>
        private EmployeesTree EmployeesTree { get; set; }

        /// <summary>
        /// Init and the DataChanged subscription run synchronously, before OnInitializedAsync
        /// starts the view model's asynchronous initialisation.
        /// </summary>
        protected override void OnInitialized()
        {
            ViewModel.Init();
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        protected override async Task OnInitializedAsync()
        {
            // InitAsync goes through RunWaitAndCatchAsync as a Processing operation, the same
            // wrapper the search uses.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                    RequestedOperationType.Processing,
                    async () =>
                    {
                        await ViewModel.InitAsync();
                    });
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Only on the first render: this is the earliest point where the captured grid
            // reference can be used, and the schema has to be set up before any data source is
            // given to the grid.
            if (firstRender)
            {
                await SetupGridAsync();

                if (JsGrid is null)
                {
                    return;
                }

                // Loads whatever the view model already holds, as a fresh array, passing false
                // where the DataChanged handler passes true.
                JsGrid.SetDataSource(
                    ViewModel.DataItems.ToArray(),
                    false);
            }
        }

        /// <summary>
        /// Builds the tree by hand instead of from Razor markup: the left pane starts at 350px and
        /// can be resized between 10px and 50%, and the right pane holds the grid. The sequence
        /// numbers are fixed literals so Blazor's diff can match frames between renders; reusing or
        /// reordering them changes how updates are matched.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "results-component");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "results-component__main-content");
            builder.OpenComponent<TelerikSplitter>(4);
            builder.AddAttribute(5, "Orientation", SplitterOrientation.Horizontal);
            builder.AddAttribute(6, "Class", "overflow-auto");
            builder.AddAttribute(7, "SplitterPanes", (RenderFragment)(panesBuilder =>
            {
                panesBuilder.OpenComponent<SplitterPane>(8);
                panesBuilder.AddAttribute(9, "Size", "350px");
                panesBuilder.AddAttribute(10, "Min", "10px");
                panesBuilder.AddAttribute(11, "Max", "50%");
                panesBuilder.AddAttribute(12, "Class", "d-flex");
                panesBuilder.AddAttribute(13, "Resizable", true);
                panesBuilder.AddAttribute(14, "ChildContent", (RenderFragment)(treePaneBuilder =>
                {
                    treePaneBuilder.OpenComponent<EmployeesTree>(15);
                    treePaneBuilder.AddComponentReferenceCapture(16, value => EmployeesTree = (EmployeesTree)value);
                    treePaneBuilder.CloseComponent();
                }));
                panesBuilder.CloseComponent();

                panesBuilder.OpenComponent<SplitterPane>(18);
                panesBuilder.AddAttribute(19, "Class", "d-flex");
                panesBuilder.AddAttribute(20, "ChildContent", (RenderFragment)(gridPaneBuilder =>
                {
                    gridPaneBuilder.OpenElement(21, "div");
                    gridPaneBuilder.AddAttribute(22, "class", "results-component__grid-section");
                    gridPaneBuilder.OpenElement(23, "div");
                    gridPaneBuilder.AddAttribute(24, "class", "results-component__grid-container");
                    gridPaneBuilder.OpenComponent<JsGridBase<ResultDataView>>(25);
                    gridPaneBuilder.AddAttribute(26, "GridId", "results-stats");
                    gridPaneBuilder.AddAttribute(27, "HideEditingToolBar", true);
                    // The search form is passed to the grid as a render fragment, so it renders
                    // inside the grid's own toolbar rather than beside it.
                    gridPaneBuilder.AddAttribute(28, "CustomLeftToolBarActions", (RenderFragment)BuildSearchForm);
                    // Sequence 71 comes after 29–70, which BuildSearchForm uses for the form
                    // rendered in this slot.
                    gridPaneBuilder.AddComponentReferenceCapture(71, value => JsGrid = (JsGridBase<ResultDataView>)value);
                    gridPaneBuilder.CloseComponent();
                    gridPaneBuilder.CloseElement();
                    gridPaneBuilder.CloseElement();
                }));
                panesBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Each control takes its Value from the view model and writes changes back through
        /// ValueChanged. Changing a field never starts a search; only the button does. Empty date
        /// pickers leave null in the model, which the view model's search reads with .Value.
        /// </summary>
        private void BuildSearchForm(RenderTreeBuilder formBuilder)
        {
            formBuilder.OpenElement(29, "div");
            formBuilder.AddAttribute(30, "class", "results-component__search-form as-form");

            formBuilder.OpenElement(31, "div");
            formBuilder.AddAttribute(32, "class", "results-component__from-date");
            formBuilder.OpenComponent<AsDatePicker<DateTime?>>(33);
            formBuilder.AddAttribute(34, "Label", AppStrings.Commons_FromDate);
            formBuilder.AddAttribute(35, "Value", ViewModel.SearchFormModel.FromDate);
            formBuilder.AddAttribute(36, "ValueChanged",
                EventCallback.Factory.Create<DateTime?>(this, value => ViewModel.SearchFormModel.FromDate = value));
            formBuilder.CloseComponent();
            formBuilder.CloseElement();

            formBuilder.OpenElement(38, "div");
            formBuilder.AddAttribute(39, "class", "results-component__to-date");
            formBuilder.OpenComponent<AsDatePicker<DateTime?>>(40);
            formBuilder.AddAttribute(41, "Label", AppStrings.Commons_ToDate);
            formBuilder.AddAttribute(42, "Value", ViewModel.SearchFormModel.ToDate);
            formBuilder.AddAttribute(43, "ValueChanged",
                EventCallback.Factory.Create<DateTime?>(this, value => ViewModel.SearchFormModel.ToDate = value));
            formBuilder.CloseComponent();
            formBuilder.CloseElement();

            formBuilder.OpenElement(45, "div");
            formBuilder.AddAttribute(46, "class", "results-component__result-types");
            // The multi-select list replaces SelectedResultTypes as a whole, and the view model
            // turns that list into one flag per result type when it searches.
            formBuilder.OpenComponent<AsDropDownCheckedList<TypedValueLabelItem<BaseVoiceType2>, BaseVoiceType2>>(47);
            formBuilder.AddAttribute(48, "Id", IdProvider.GetId("result-types"));
            formBuilder.AddAttribute(49, "Data", ViewModel.ResultTypes);
            formBuilder.AddAttribute(50, "Label", AppStrings.Commons_FilterByResultType);
            formBuilder.AddAttribute(51, "Value", ViewModel.SelectedResultTypes);
            formBuilder.AddAttribute(52, "ValueChanged",
                EventCallback.Factory.Create<List<BaseVoiceType2>>(this, value => ViewModel.SelectedResultTypes = value));
            formBuilder.CloseComponent();
            formBuilder.CloseElement();

            formBuilder.OpenElement(54, "div");
            formBuilder.AddAttribute(55, "class", "results-component__time-format");
            formBuilder.OpenComponent<AsDropDownList<TypedValueLabelItem<TimeFormat>, TimeFormat>>(56);
            formBuilder.AddAttribute(57, "Id", IdProvider.GetId("time-formats"));
            formBuilder.AddAttribute(58, "Data", ViewModel.TimeFormats);
            formBuilder.AddAttribute(59, "Label", AppStrings.Commons_TimeFormat);
            formBuilder.AddAttribute(60, "Width", "130px");
            formBuilder.AddAttribute(61, "Value", ViewModel.SearchFormModel.TimeFormat);
            formBuilder.AddAttribute(62, "ValueChanged",
                EventCallback.Factory.Create<TimeFormat>(this, value => ViewModel.SearchFormModel.TimeFormat = value));
            formBuilder.CloseComponent();
            formBuilder.CloseElement();

            formBuilder.OpenElement(64, "div");
            formBuilder.AddAttribute(65, "class", "results-component__search-button");
            formBuilder.OpenComponent<AsButton>(66);
            formBuilder.AddAttribute(67, "ButtonType", AsButtonType.Primary);
            formBuilder.AddAttribute(68, "OnClick",
                EventCallback.Factory.Create<MouseEventArgs>(this, HandleSearchButtonClicked));
            formBuilder.AddAttribute(69, "ChildContent", (RenderFragment)(buttonBuilder =>
            {
                buttonBuilder.AddContent(70, AppStrings.Commons_Search);
            }));
            formBuilder.CloseComponent();
            formBuilder.CloseElement();

            formBuilder.CloseElement();
        }

        /// <summary>
        /// Bound to the search button's OnClick through EventCallback, which also lets Blazor
        /// re-render after the search completes.
        /// </summary>
        private async Task HandleSearchButtonClicked()
        {
            await PerformSearchAndManageResultAsync();
        }

        /// <summary>
        /// Passed to JsGrid.SetupAsync and applied to each column built from a schema field. For
        /// example, an EmployeeName column gets 200px, IdEmployeeCategory gets 150px, and any other
        /// field gets 100px. Columns that arrive without a field descriptor keep the width the grid
        /// gave them.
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
                case nameof(ResultDataView.EmployeeName):
                    column.Width = "200px";
                    break;

                case nameof(ResultDataView.IdEmployeeCategory):
                    column.Width = "150px";
                    break;

                default:
                    column.Width = "100px";
                    break;
            }
        }

        /// <summary>
        /// Uses a null-conditional call because the event can fire before the grid reference is
        /// captured. StateHasChanged re-renders the form parts that read view model state.
        /// </summary>
        private Task HandleViewModelDataChanged()
        {
            JsGrid?.SetDataSource(
                            ViewModel.DataItems.ToArray(),
                            true);
            StateHasChanged();

            return Task.CompletedTask;
        }

        private async Task SetupGridAsync()
        {
            // The column layout comes from the static descriptor registered for ResultDataView,
            // not from the grid's own configuration.
            ITableDescriptor schema =
                TableDescriptorsStaticCatalogue.GetTableDescriptor(typeof(ResultDataView));

            // JsGrid is dereferenced here before the null check in OnAfterRenderAsync, so this
            // path relies on the capture having happened during the first render.
            await JsGrid.SetupAsync(schema, HandleGridBaseColumnFromFieldCreated);
        }

        private async Task PerformSearchAndManageResultAsync()
        {
            // Ids are read from the tree before entering the wrapper, so the list matches the
            // tree's state at the moment of the click.
            long[] idEmployees = EmployeesTree.GetCheckedOrAllEmployeesIds();

            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                        RequestedOperationType.Processing,
                        async () =>
                        {
                            // PerformSearchAsync refills DataItems in place; the grid then gets a
                            // fresh array copy of those rows, not the collection itself.
                            await ViewModel.PerformSearchAsync(idEmployees);

                            if (JsGrid is null)
                            {
                                return;
                            }

                            JsGrid.SetDataSource(
                                ViewModel.DataItems.ToArray(),
                                false);
                        });
        }
    }
}
