/*
 * Renders a worked-days statistics screen as a horizontal splitter, with an employee tree on the
 * left and a JS-backed grid on the right whose toolbar holds a date range, a weekday filter and a
 * search button. The view model is initialised synchronously and then asynchronously through the
 * application state facade. After the first render the grid is configured from the table metadata
 * of the data view and filled with the view model's rows. A search reads employee ids from the
 * tree, lets the view model query and rebuild its rows, and then pushes them into the grid. The
 * grid is also refreshed and the component re-rendered whenever the view model raises DataChanged.
 */
using System.Diagnostics.CodeAnalysis;

using Blazored.Toast.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Metadata;

using Zenrinia.Commons.Collections;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.DataViews.Stats;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Companies;

using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Components.Stats.WorkedDays
{
    public class WorkedDaysComponent : ComponentBase

    {

        #region Properties

        [Inject] IAppCommonsService AppCommons { get; set; }
        [Inject] WorkedDaysComponentViewModel ViewModel { get; set; }
        [Inject] IdProviderService IdProvider { get; set; }
        /// <summary>
        /// Set only by the reference capture in BuildGridSection, so it stays null until the grid
        /// has rendered, which is why data pushes use the null-conditional call.
        /// </summary>
        JsGridBase<WorkedDaysEmployeeDataView> JsGrid { get; set; }
        /// <summary>
        /// Set by reference capture inside the left splitter pane; PerformSearchAsync dereferences
        /// it without a null check, so a search relies on the tree having rendered.
        /// </summary>
        EmployeesTree EmployeesTree { get; set; }
        #endregion

        #region Life cycle


        protected override void OnInitialized()

        {

            // Runs before the DataChanged subscription, so anything the view model raises during
            // Init does not reach the handler.
            ViewModel.Init();


            // From here on, each DataChanged from the view model copies its rows into the grid and
            // re-renders this component.
            ViewModel.DataChanged += HandleViewModelDataChanged;

        }
        protected override async Task OnInitializedAsync()

        {
            // The async part of view model setup, which loads the category labels, runs as a
            // LoadingData operation through the facade rather than as a bare await.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(

                RequestedOperationType.LoadingData,

                async () => {

                    await ViewModel.InitAsync();

                }

            );

        }
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {

            // Only the first render is used, because the grid reference exists only after
            // rendering, and SetupAsync must finish before any data source is assigned.
            if (firstRender)

            {
                await SetupGridAsync();


                // ToArray hands the grid a snapshot copy of the observable collection as it stands
                // now, not the live collection.
                JsGrid?.SetDataSource(ViewModel.DataItems.ToArray(), false);

            }

        }



        #endregion

        #region Rendering

        /// <summary>
        /// Sequence numbers are unique across this method and the helper fragments it invokes (0 to
        /// 61), and they must stay fixed for Blazor's diffing to match elements between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)

        {

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "worked-days-component");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "worked-days-component__main-content");

            builder.OpenComponent<TelerikSplitter>(4);
            builder.AddAttribute(5, "Orientation", SplitterOrientation.Horizontal);
            builder.AddAttribute(6, "Class", "overflow-auto");
            builder.AddAttribute(7, "SplitterPanes", (RenderFragment)BuildSplitterPanes);
            builder.CloseComponent();

            builder.CloseElement();

            builder.CloseElement();

        }

        /// <summary>
        /// The left pane holds the tree and starts at 350px, resizable between 10px and half the
        /// width; the right pane has no Size and holds the grid section.
        /// </summary>
        void BuildSplitterPanes(RenderTreeBuilder builder)

        {

            builder.OpenComponent<SplitterPane>(8);
            builder.AddAttribute(9, "Size", "350px");
            builder.AddAttribute(10, "Min", "10px");
            builder.AddAttribute(11, "Max", "50%");
            builder.AddAttribute(12, "Class", "d-flex");
            builder.AddAttribute(13, "Resizable", true);
            builder.AddAttribute(14, "ChildContent", (RenderFragment)(paneBuilder => {

                paneBuilder.OpenComponent<EmployeesTree>(15);
                paneBuilder.AddComponentReferenceCapture(16, value => EmployeesTree = (EmployeesTree)value);
                paneBuilder.CloseComponent();

            }));
            builder.CloseComponent();

            builder.OpenComponent<SplitterPane>(18);
            builder.AddAttribute(19, "Class", "d-flex");
            builder.AddAttribute(20, "ChildContent", (RenderFragment)BuildGridSection);
            builder.CloseComponent();

        }

        void BuildGridSection(RenderTreeBuilder builder)

        {

            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "worked-days-component__grid-section");

            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "worked-days-component__grid-container");

            // The grid is identified as "worked-days", its editing toolbar is hidden, and the
            // search form is placed in the left part of its toolbar.
            builder.OpenComponent<JsGridBase<WorkedDaysEmployeeDataView>>(25);
            builder.AddAttribute(26, "GridId", "worked-days");
            builder.AddAttribute(27, "HideEditingToolBar", true);
            builder.AddAttribute(28, "CustomLeftToolBarActions", (RenderFragment)BuildSearchForm);
            builder.AddComponentReferenceCapture(61, value => JsGrid = (JsGridBase<WorkedDaysEmployeeDataView>)value);
            builder.CloseComponent();

            builder.CloseElement();

            builder.CloseElement();

        }

        /// <summary>
        /// The inputs only write into the view model's search state; nothing is queried until the
        /// search button is clicked.
        /// </summary>
        void BuildSearchForm(RenderTreeBuilder builder)

        {

            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "worked-days-component__search-form as-form");

            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "class", "worked-days-component__from-date");
            builder.OpenComponent<AsDatePicker<DateTime?>>(33);
            builder.AddAttribute(34, "Label", AppStrings.Commons_FromDate);
            builder.AddAttribute(35, "Value", ViewModel.SearchFormModel.FromDate);
            builder.AddAttribute(36, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => ViewModel.SearchFormModel.FromDate = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "worked-days-component__to-date");
            builder.OpenComponent<AsDatePicker<DateTime?>>(40);
            builder.AddAttribute(41, "Label", AppStrings.Commons_ToDate);
            builder.AddAttribute(42, "Value", ViewModel.SearchFormModel.ToDate);
            builder.AddAttribute(43, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => ViewModel.SearchFormModel.ToDate = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(45, "div");
            builder.AddAttribute(46, "class", "worked-days-component__week-days");
            builder.OpenComponent<AsDropDownCheckedList<ValueLabelItem, int>>(47);
            builder.AddAttribute(48, "Id", IdProvider.GetId("week-days"));
            builder.AddAttribute(49, "Items", ViewModel.WeekDays);
            builder.AddAttribute(50, "Label", AppStrings.Commons_FilterByWeekDay);
            builder.AddAttribute(51, "Values", ViewModel.SelectedWeekdays);
            // The dropdown's selection replaces SelectedWeekdays with a new list of weekday
            // numbers, which PerformSearchAsync maps to day flags.
            builder.AddAttribute(52, "ValuesChanged", EventCallback.Factory.Create<List<int>>(this, (List<int> value) => ViewModel.SelectedWeekdays = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "worked-days-component__search-button");
            builder.OpenComponent<AsButton>(56);
            builder.AddAttribute(57, "ButtonType", AsButtonType.Primary);
            builder.AddAttribute(58, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSearchButtonClicked));
            builder.AddAttribute(59, "ChildContent", (RenderFragment)(contentBuilder => contentBuilder.AddContent(60, AppStrings.Commons_Search)));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

        }

        #endregion

        #region Handlers

        async Task HandleSearchButtonClicked()

        {

            await PerformSearchAndManageResultAsync();

        }

        /// <summary>
        /// Passed to JsGrid.SetupAsync as the per-column callback and sets widths by field name:
        /// EmployeeName gets 200px, IdEmployeeCategory gets 150px, and every other field 100px.
        /// </summary>
        void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)

        {



            // A column without a field descriptor keeps whatever width the grid gives it.
            if (args.Field == null)

            {

                return;

            }


            FieldDescriptor member = args.Field;

            GridColumnDefinition columnDefinition = args.Column;

            switch (member.Name)

            {

                case nameof(WorkedDaysEmployeeDataView.EmployeeName):

                    columnDefinition.Width = "200px";

                    break;

                case nameof(WorkedDaysEmployeeDataView.IdEmployeeCategory):

                    columnDefinition.Width = "150px";

                    break;

                default:

                    columnDefinition.Width = "100px";

                    break;

            }

        }



        /// <summary>
        /// Unlike the other data pushes, this one uses the one-argument SetDataSource overload; it
        /// still re-renders so the toolbar reflects view model state.
        /// </summary>
        Task HandleViewModelDataChanged()

        {

            JsGrid
                ?.SetDataSource(ViewModel.DataItems.ToArray());


            StateHasChanged();

            return Task.CompletedTask;

        }



        #endregion

        #region Methods

        /// <summary>
        /// Metadata is looked up by the data view type in a static catalogue, and each column it
        /// produces passes through HandleGridBaseColumnFromFieldCreated.
        /// </summary>
        async Task SetupGridAsync()

        {

            ITableDescriptor commonMetadata = Gallerio.Zenrinia.Metadata.TableDescriptorsStaticCatalogue.GetTableDescriptor(typeof(WorkedDaysEmployeeDataView));

            await JsGrid.SetupAsync(commonMetadata, HandleGridBaseColumnFromFieldCreated);

        }
        async Task PerformSearchAndManageResultAsync()

        {

            // Ids are read before the facade call, so the tree's checked state at click time
            // defines the search scope.
            long[]? idEmployees = EmployeesTree.GetCheckedOrAllEmployeesIds();
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(

                RequestedOperationType.LoadingData,

                async () => {

                    await ViewModel

                        .PerformSearchAsync(idEmployees);

                    // The grid receives the new rows explicitly here, after PerformSearchAsync has
                    // rebuilt DataItems.
                    JsGrid
                        ?.SetDataSource(ViewModel.DataItems.ToArray(), false);

                    StateHasChanged();
                }

            );

        }
        #endregion

    }

}
