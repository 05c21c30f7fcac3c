/*
 * Displays a split view with an employee tree on the left and, on the right, a grid of active
 * employees filtered by a chosen year. The injected view model owns the data: it is initialised
 * during component initialisation, and both its DataChanged event and the search button push
 * ViewModel.DataItems into the grid. The grid is a JavaScript-backed component whose reference is
 * captured during rendering, so it is configured from table metadata only after the first render.
 * A search takes the employee ids from the tree, asks the view model to reload, and then refreshes
 * the grid and the component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using Gallerio.Zenrinia.Metadata;

using Telerik.Blazor;
using Telerik.Blazor.Components;

using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Stats;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Companies;
using Zenrinia.Spa.Views.Components.Controls;

namespace Zenrinia.Spa.Views.Components.Stats.ActiveEmployees;

public class ActiveEmployeesComponent : ComponentBase
{
    #region Injections ...................................................................................................

    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
    /// <summary>
    /// Supplies DataItems, the search model and the initialisation steps; this component subscribes
    /// to its DataChanged event in OnInitialized.
    /// </summary>
    [Inject] private ActiveEmployeesComponentViewModel ViewModel { get; set; } = null!;

    #endregion Injections

    /// <summary>
    /// Filled by the reference capture in BuildRenderTree, so it is null until the first render has
    /// completed; most uses go through ?. and are simply skipped before then.
    /// </summary>
    protected JsGridBase<ActiveEmployeeDataView>? JsGrid { get; set; }
    /// <summary>
    /// Also captured during rendering; it is read only from the search path, which starts from a
    /// button rendered in the same splitter as the tree.
    /// </summary>
    protected EmployeesTree? EmployeesTree { get; set; }

    #region Lifecycle methods ............................................................................................

    /// <summary>
    /// Blazor calls this before OnInitializedAsync, so the view model's synchronous Init runs and
    /// the DataChanged handler is attached before the asynchronous initialisation starts.
    /// </summary>
    protected override void OnInitialized()
    {
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    /// <summary>
    /// Runs the view model's asynchronous initialisation inside the application-state wrapper with
    /// the LoadingData operation type; the wrapper's return value is not inspected here.
    /// </summary>
    protected override async Task OnInitializedAsync() => await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
        RequestedOperationType.LoadingData,
        async () => { await ViewModel.InitAsync(); },
        null);

    /// <summary>
    /// Grid setup has to wait for the first render, because only then has the JsGrid reference been
    /// captured; after setup the grid receives whatever DataItems the view model holds at that
    /// moment, and later renders do nothing here.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            await SetupGridAsync();

            JsGrid?.SetDataSource(ViewModel.DataItems.ToArray());
        }
    }

    #endregion Lifecycle methods

    #region Event handlers ...............................................................................................

    /// <summary>
    /// Click handler for the search button; all the work is in PerformSearchAndManageResultAsync.
    /// </summary>
    private async Task HandleSearchButtonClicked() => await PerformSearchAndManageResultAsync();

    /// <summary>
    /// Callback given to the grid setup and invoked for each column built from a metadata field.
    /// Fields are matched by the data view property names: EmployeeName gets 200px,
    /// IdEmployeeCategory 150px and any other field 100px; an event without a field leaves its
    /// column untouched.
    /// </summary>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field is null)
        {
            return;
        }

        var field = args.Field;
        GridColumnDefinition column = args.Column;

        switch (field.Name)
        {
            case nameof(ActiveEmployeeDataView.EmployeeName):
                column.Width = "200px";
                break;
            case nameof(ActiveEmployeeDataView.IdEmployeeCategory):
                column.Width = "150px";
                break;
            default:
                column.Width = "100px";
                break;
        }
    }

    /// <summary>
    /// Runs whenever the view model raises DataChanged: the grid gets a new array built from
    /// DataItems and the component is asked to re-render. The work is synchronous, hence the
    /// already-completed task.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.DataItems.ToArray());

        StateHasChanged();

        return Task.CompletedTask;
    }

    #endregion Event handlers

    #region private helper methods .......................................................................................

    /// <summary>
    /// Looks up the table descriptor registered for ActiveEmployeeDataView and hands it to the grid
    /// together with the column-width callback, so the column layout comes from that metadata.
    /// </summary>
    private async Task SetupGridAsync()
    {
        ITableDescriptor metadata = TableDescriptorsStaticCatalogue.GetTableDescriptor(typeof(ActiveEmployeeDataView));

        await JsGrid!.SetupAsync(metadata, HandleGridBaseColumnFromFieldCreated);
    }

    /// <summary>
    /// The tree's checked ids, or all ids when none are checked, are read before the wrapper
    /// starts, so the search uses the selection at click time. If the view model call throws, the
    /// grid update and re-render after it inside the lambda do not run.
    /// </summary>
    private async Task PerformSearchAndManageResultAsync()
    {
        long[] idEmployees = EmployeesTree!.GetCheckedOrAllEmployeesIds();

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            async () =>
            {
                await ViewModel.PerformSearchAsync(idEmployees);

                JsGrid?.SetDataSource(ViewModel.DataItems.ToArray(), false);

                StateHasChanged();
            },
            null);
    }

    #endregion private helper methods

    #region Generated component code .....................................................................................

    /// <summary>
    /// Builds a horizontal Telerik splitter: a resizable left pane (350px to start, 10px minimum,
    /// at most half the width) holding the employee tree, and a right pane with the year picker,
    /// the search button and the grid.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "active-employees-component");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "active-employees-component__main-content");
        __builder.OpenComponent<Telerik.Blazor.Components.TelerikSplitter>(4);
        __builder.AddAttribute(5, "Orientation", Telerik.Blazor.SplitterOrientation.Horizontal);
        __builder.AddAttribute(6, "Class", "overflow-auto");
        __builder.AddAttribute(
            7,
            "SplitterPanes",
            (RenderFragment)(__builder2 =>
                                 {
                                     __builder2.OpenComponent<Telerik.Blazor.Components.SplitterPane>(8);
                                     __builder2.AddAttribute(9, "Size", "350px");
                                     __builder2.AddAttribute(10, "Min", "10px");
                                     __builder2.AddAttribute(11, "Max", "50%");
                                     __builder2.AddAttribute(12, "Class", "d-flex");
                                     __builder2.AddAttribute(13, "Resizable", true);
                                     __builder2.AddAttribute(
                                         14,
                                         "ChildContent",
                                         (RenderFragment)(__builder3 =>
                                                              {
                                                                  __builder3.OpenComponent<Zenrinia.Spa.Views.Components.Companies.EmployeesTree>(15);
                                                                  __builder3.AddComponentReferenceCapture(
                                                                      16,
                                                                      __value => EmployeesTree = (Zenrinia.Spa.Views.Components.Companies.EmployeesTree)__value);
                                                                  __builder3.CloseComponent();
                                                              }));
                                     __builder2.CloseComponent();
                                     __builder2.AddMarkupContent(17, "\r\n                ");
                                     __builder2.OpenComponent<Telerik.Blazor.Components.SplitterPane>(18);
                                     __builder2.AddAttribute(19, "Class", "d-flex");
                                     __builder2.AddAttribute(
                                         20,
                                         "ChildContent",
                                         (RenderFragment)(__builder3 =>
                                                              {
                                                                  __builder3.OpenElement(21, "div");
                                                                  __builder3.AddAttribute(22, "class", "active-employees-component__grid-section");
                                                                  __builder3.OpenElement(23, "div");
                                                                  __builder3.AddAttribute(24, "class", "active-employees-component__grid-header");
                                                                  __builder3.OpenElement(25, "div");
                                                                  __builder3.AddAttribute(26, "class", "active-employees-component__search-form as-form");
                                                                  __builder3.OpenElement(27, "div");
                                                                  __builder3.AddAttribute(28, "class", "active-employees-component__year");
                                                                  // The year drop-down is bound two-way to
                                                                  // ViewModel.SearchFormModel.Year, which
                                                                  // PerformSearchAsync reads when building its
                                                                  // request.
                                                                  __builder3.OpenComponent<Zenrinia.Spa.Views.Components.Controls.YearDropDownList>(29);
                                                                  __builder3.AddAttribute(30, "YearValue", ViewModel.SearchFormModel.Year);
                                                                  __builder3.AddAttribute(
                                                                      31,
                                                                      "YearValueChanged",
                                                                      EventCallback.Factory.Create<int>(this, __value => ViewModel.SearchFormModel.Year = __value));
                                                                  __builder3.CloseComponent();
                                                                  __builder3.CloseElement();
                                                                  __builder3.AddMarkupContent(32, "\r\n\r\n                                ");
                                                                  __builder3.OpenElement(33, "div");
                                                                  __builder3.AddAttribute(34, "class", "active-employees-component__search-button");
                                                                  __builder3.OpenComponent<Zenrinia.Spa.Views.Bases.Buttons.AsButton>(35);
                                                                  __builder3.AddAttribute(36, "ButtonType", AsButtonType.Primary);
                                                                  // The mouse event arguments are ignored; the
                                                                  // callback only starts a search.
                                                                  __builder3.AddAttribute(37, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSearchButtonClicked));
                                                                  __builder3.AddAttribute(
                                                                      38,
                                                                      "ChildContent",
                                                                      (RenderFragment)(__builder4 => { __builder4.AddContent(39, AppStrings.Commons_Search); }));
                                                                  __builder3.CloseComponent();
                                                                  __builder3.CloseElement();
                                                                  __builder3.CloseElement();
                                                                  __builder3.CloseElement();
                                                                  __builder3.AddMarkupContent(40, "\r\n                        ");
                                                                  __builder3.OpenElement(41, "div");
                                                                  __builder3.AddAttribute(42, "class", "active-employees-component__grid-container");
                                                                  __builder3.OpenComponent<Zenrinia.Spa.Views.Bases.JsGrid.JsGridBase<Zenrinia.Spa.DataViews.Stats.ActiveEmployeeDataView>>(43);
                                                                  // The grid is given a fixed id and its editing
                                                                  // toolbar is hidden; the reference capture right
                                                                  // after it feeds the JsGrid property used by setup
                                                                  // and every data update.
                                                                  __builder3.AddAttribute(44, "GridId", "active-employees");
                                                                  __builder3.AddAttribute(45, "HideEditingToolBar", true);
                                                                  __builder3.AddComponentReferenceCapture(46, __value => JsGrid = (Zenrinia.Spa.Views.Bases.JsGrid.JsGridBase<Zenrinia.Spa.DataViews.Stats.ActiveEmployeeDataView>)__value);
                                                                  __builder3.CloseComponent();
                                                                  __builder3.CloseElement();
                                                                  __builder3.CloseElement();
                                                              }));
                                     __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
    }

    #endregion Generated component code
}
