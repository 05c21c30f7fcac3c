/*
 * Shows a search form and a grid of employee absence/presence rows next to an employee tree, all
 * laid out in a horizontal splitter. The render tree is built in code instead of markup. Form
 * inputs write straight into the injected view model's SearchFormModel, and component parameters
 * pass through to the view model too. The search button takes the employee ids from the tree and
 * runs the view model search through the application state facade. It then pushes a snapshot of
 * DataItems into the JS grid. The grid is configured once after the first render, because only
 * then has its reference been captured, and the view model's DataChanged event refreshes it
 * afterwards.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.Metadata;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.Documents.SpreadsheetStreaming;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Companies;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.Companies.AbsentsPresents
{
    public class AbsentsPresentsComponent : ComponentBase
    {
        #region Private properties

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        /// <summary>
        /// Holds the search form, lookup lists and result rows. Component parameters read and write
        /// through it, so the view model, not this component, owns all state.
        /// </summary>
        [Inject]
        private AbsentsPresentsComponentViewModel ViewModel { get; set; }


        /// <summary>
        /// Set by reference capture during rendering and null until the first render completes,
        /// which is why every call on it uses the null-conditional operator.
        /// </summary>
        protected JsGridBase<AbsentPresentDataView> JsGrid { get; set; }
        /// <summary>
        /// Also captured during rendering. PerformSearchAndManageResultAsync dereferences it
        /// without a null check; the button that triggers that method is rendered in the same pass
        /// that captures this reference.
        /// </summary>
        protected EmployeesTree EmployeesTree { get; set; }

        #endregion

        #region Pubic properties

        /// <summary>
        /// Blazor assigns parameters before OnInitialized, so this value reaches the view model
        /// before Init runs. It is also passed to the tree as FilterPerIdEmployeeResponsible.
        /// </summary>
        [Parameter]
        public long? ViewedByIdEmployee
        {
            get => this.ViewModel.ViewedByIdEmployee;
            set => this.ViewModel.ViewedByIdEmployee = value;
        }

        /// <summary>
        /// Read by HandleCustomTreeNodeFilter; when false, that filter matches no node.
        /// </summary>
        [Parameter]
        public bool ViewedAsSubstituteResponsible
        {
            get => this.ViewModel.ViewedAsSubstituteResponsible;
            set => this.ViewModel.ViewedAsSubstituteResponsible = value;
        }

        #endregion

        #region Lifecycle methods

        /// <summary>
        /// Init runs before the handler is attached, so any DataChanged raised inside Init does not
        /// reach this component.
        /// </summary>
        protected override void OnInitialized()
        {
            ViewModel.Init();
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        protected override async Task OnInitializedAsync()
        {
            // Blazor may render while this await is pending, so the first render and
            // OnAfterRenderAsync can run before InitAsync has finished.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                await ViewModel.InitAsync();
            });
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The grid must be set up before it gets a data source, and only after the first
            // render does JsGrid hold a captured reference.
            if (firstRender)
            {
                await SetupGridAsync();

                this.JsGrid?.SetDataSource(ViewModel.DataItems.ToArray());
            }
        }

        #endregion

        #region Rendering

        /// <summary>
        /// Sequence numbers are fixed literals per call site so the diff algorithm can match frames
        /// between renders. The splitter's panes are supplied as a RenderFragment instead of nested
        /// frames.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "absents-presents-component");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "absents-presents-component__main-content");
            builder.OpenComponent<TelerikSplitter>(4);
            builder.AddAttribute(5, "Orientation", SplitterOrientation.Horizontal);
            builder.AddAttribute(6, "Class", "overflow-auto");
            builder.AddAttribute(7, "SplitterPanes", (RenderFragment)BuildSplitterPanes);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// The left pane starts at 350px and can be resized between 10px and half the width. The
        /// right pane has no size, so it takes the remaining space.
        /// </summary>
        private void BuildSplitterPanes(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SplitterPane>(0);
            builder.AddAttribute(1, "Size", "350px");
            builder.AddAttribute(2, "Min", "10px");
            builder.AddAttribute(3, "Max", "50%");
            builder.AddAttribute(4, "Class", "d-flex");
            builder.AddAttribute(5, "Resizable", true);
            builder.AddAttribute(6, "ChildContent", (RenderFragment)BuildEmployeesTreePane);
            builder.CloseComponent();

            builder.OpenComponent<SplitterPane>(7);
            builder.AddAttribute(8, "Class", "d-flex");
            builder.AddAttribute(9, "ChildContent", (RenderFragment)BuildGridPane);
            builder.CloseComponent();
        }

        /// <summary>
        /// The tree filters by the viewing employee and also applies HandleCustomTreeNodeFilter to
        /// each node.
        /// </summary>
        private void BuildEmployeesTreePane(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EmployeesTree>(0);
            builder.AddAttribute(1, "FilterPerIdEmployeeResponsible", ViewedByIdEmployee);
            builder.AddAttribute(2, "CustomNodeFilterCallback", new Func<CustomNodeFilterArgs, bool>(HandleCustomTreeNodeFilter));
            builder.AddComponentReferenceCapture(3, component => this.EmployeesTree = (EmployeesTree)component);
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds a header row with six inputs and a search button, followed by the grid container.
        /// Each ValueChanged callback only updates SearchFormModel; no search runs until the button
        /// is clicked. Because the callbacks are created with this as receiver, each change
        /// re-renders the component.
        /// </summary>
        private void BuildGridPane(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "absents-presents-component__grid-section");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "absents-presents-component__grid-header");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "absents-presents-component__search-form as-form");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "absents-presents-component__search-type");
            builder.OpenComponent<AsDropDownList<TypedValueLabelItem<AbsentPresentSearchType>, AbsentPresentSearchType>>(8);
            builder.AddAttribute(9, "Data", ViewModel.SearchTypes);
            builder.AddAttribute(10, "Label", AppStrings.AbsentsPresentsComponent_SearchType);
            builder.AddAttribute(11, "Width", "150px");
            builder.AddAttribute(12, "Value", ViewModel.SearchFormModel.SearchTypeSelected);
            builder.AddAttribute(13, "ValueChanged", EventCallback.Factory.Create<AbsentPresentSearchType>(this, value => ViewModel.SearchFormModel.SearchTypeSelected = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "absents-presents-component__clocking-terminal");
            // Unlike the other drop-downs, this one passes AllowEmpty.
            builder.OpenComponent<AsDropDownList<ValueLabelItem, string>>(16);
            builder.AddAttribute(17, "Data", ViewModel.ClockingTerminals);
            builder.AddAttribute(18, "Label", AppStrings.Commons_Terminal);
            builder.AddAttribute(19, "AllowEmpty", true);
            builder.AddAttribute(20, "Width", "150px");
            builder.AddAttribute(21, "Value", ViewModel.SearchFormModel.ClockingTerminalCodeSelected);
            builder.AddAttribute(22, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ViewModel.SearchFormModel.ClockingTerminalCodeSelected = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "absents-presents-component__clocking-source");
            builder.OpenComponent<AsDropDownList<IntValueLabel, int>>(25);
            builder.AddAttribute(26, "Data", ViewModel.ClockingSources);
            builder.AddAttribute(27, "Label", AppStrings.AbsentsPresentsComponent_ClockingSource);
            builder.AddAttribute(28, "Width", "150px");
            builder.AddAttribute(29, "Value", ViewModel.SearchFormModel.ClockingSourceSelected);
            builder.AddAttribute(30, "ValueChanged", EventCallback.Factory.Create<int>(this, value => ViewModel.SearchFormModel.ClockingSourceSelected = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "class", "absents-presents__search-date");
            builder.OpenComponent<AsDatePicker<DateTime?>>(33);
            builder.AddAttribute(34, "Label", AppStrings.Commons_Day);
            builder.AddAttribute(35, "Value", ViewModel.SearchFormModel.SearchDate);
            builder.AddAttribute(36, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ViewModel.SearchFormModel.SearchDate = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "absents-presents__time-start");
            builder.OpenComponent<AsTimePicker<DateTime?>>(39);
            builder.AddAttribute(40, "Label", AppStrings.Commons_Time);
            builder.AddAttribute(41, "Value", ViewModel.SearchFormModel.SearchTimeStart);
            builder.AddAttribute(42, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ViewModel.SearchFormModel.SearchTimeStart = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "absents-presents__time-end");
            builder.OpenComponent<AsTimePicker<DateTime?>>(45);
            builder.AddAttribute(46, "Label", AppStrings.AbsentsPresentsComponent_TimeEnd);
            builder.AddAttribute(47, "Value", ViewModel.SearchFormModel.SearchTimeEnd);
            builder.AddAttribute(48, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ViewModel.SearchFormModel.SearchTimeEnd = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(49, "div");
            builder.AddAttribute(50, "class", "absents-presents-component__search-button");
            builder.OpenComponent<AsButton>(51);
            builder.AddAttribute(52, "ButtonType", AsButtonType.Primary);
            // The click handler goes through PerformSearchAndManageResultAsync, which reads the
            // tree's checked employees at click time.
            builder.AddAttribute(53, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSearchButtonClicked));
            builder.AddAttribute(54, "ChildContent", (RenderFragment)(buttonBuilder => buttonBuilder.AddContent(0, AppStrings.Commons_Search)));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", "absents-presents-component__grid-container");
            // With all four row commands turned off, the grid only displays rows. Its reference is
            // captured so the code can set it up and feed data to it.
            builder.OpenComponent<JsGridBase<AbsentPresentDataView>>(57);
            builder.AddAttribute(58, "GridId", "absents-presents");
            builder.AddAttribute(59, "ShowDeleteCommand", false);
            builder.AddAttribute(60, "ShowDuplicateRowCommand", false);
            builder.AddAttribute(61, "ShowEditRowCommand", false);
            builder.AddAttribute(62, "ShowNewRowCommand", false);
            builder.AddComponentReferenceCapture(63, component => this.JsGrid = (JsGridBase<AbsentPresentDataView>)component);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Matches the node of the viewed employee when the component is viewed by a substitute responsible.
        /// </summary>
        private bool HandleCustomTreeNodeFilter(CustomNodeFilterArgs args)
        {
            // Example: with ViewedByIdEmployee 42 and the substitute flag true, an employee node
            // whose IdSourceObject is 42 matches and one with 43 does not. Category nodes never
            // match, and a null viewer or a false flag matches nothing.
            if (!ViewedByIdEmployee.HasValue || !ViewedAsSubstituteResponsible || args.IsCategory)
            {
                return false;
            }
            else
            {
                return args.IdSourceObject == ViewedByIdEmployee.Value;
            }
        }


        private async Task HandleSearchButtonClicked()
            =>  await PerformSearchAndManageResultAsync();

        /// <summary>
        /// Runs for each column the grid creates from the table descriptor. A null Field leaves the
        /// width unchanged, the listed fields get fixed widths, and every other field gets 100px.
        /// </summary>
        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field is null)
                return;

            switch (args.Field.Name)
            {
                case nameof(AbsentPresentDataView.AbsenceProofs):
                    args.Column.Width = "200px";
                    break;
                case nameof(AbsentPresentDataView.EmployeeName):
                    args.Column.Width = "180px";
                    break;
                case nameof(AbsentPresentDataView.IdEmployeeCategory):
                    args.Column.Width = "150px";
                    break;
                case nameof(AbsentPresentDataView.IdClockingCausal):
                    args.Column.Width = "140px";
                    break;
                case nameof(AbsentPresentDataView.LastClockIn):
                    args.Column.Width = "140px";
                    break;
                case nameof(AbsentPresentDataView.LastClockOut):
                    args.Column.Width = "140px";
                    break;
                // The access terminal and terminal columns share the same width.
                case nameof(AbsentPresentDataView.AccessTerminalId):
                case nameof(AbsentPresentDataView.TerminalId):
                    args.Column.Width = "150px";
                    break;
                default:
                    args.Column.Width = "100px";
                    break;
            }
        }

        /// <summary>
        /// Subscribed in OnInitialized. It replaces the grid data with a fresh array, passing true
        /// as the second argument, unlike the other two SetDataSource calls. StateHasChanged is
        /// needed because the event comes from the view model rather than a UI callback. The work
        /// is synchronous, so it returns a completed task.
        /// </summary>
        private Task HandleViewModelDataChanged()
        {
            this.JsGrid?.SetDataSource(ViewModel.DataItems.ToArray(), true);

            this.StateHasChanged();

            return Task.CompletedTask;
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Public so a parent holding a component reference can reset the data. It only delegates
        /// to the view model; any grid refresh depends on the DataChanged handler.
        /// </summary>
        public void ClearData() 
            => ViewModel.ClearData();
        
        /// <summary>
        /// Called once from OnAfterRenderAsync. JsGrid is used without a null check here, so this
        /// relies on the grid having been captured during the first render.
        /// </summary>
        private async Task SetupGridAsync()
        {
            // The column layout comes from the catalogue entry for the row type. Column widths are
            // then adjusted by HandleGridBaseColumnFromFieldCreated, and the third setup argument
            // is null.
            var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(typeof(AbsentPresentDataView));

            await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated, null);
        }

        private async Task PerformSearchAndManageResultAsync()
        {
            // The ids are read before and outside the facade-wrapped operation.
            var idEmployees = EmployeesTree.GetCheckedOrAllEmployeesIds();

            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                await ViewModel.PerformSearchAsync(idEmployees);

                // ToArray hands the grid a separate array, so later changes to DataItems do not
                // reach the grid until the next SetDataSource. StateHasChanged re-renders the form
                // after the search.
                this.JsGrid?.SetDataSource(ViewModel.DataItems.ToArray());

                this.StateHasChanged();
            });
        }

        #endregion
    }
}
