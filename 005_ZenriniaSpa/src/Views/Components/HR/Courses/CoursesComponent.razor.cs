/*
 * Renders the courses page as a grid with a functions menu, an edit dialog and a performed courses
 * report dialog, and routes grid and menu commands to the injected view model. On initialization
 * the component starts the view model, subscribes to its data change event and builds the menu
 * items. It then loads data from state and sets a flag, so the next render after loading sets up
 * the grid and fills it. That render comes after the grid component reference has been captured.
 * Later data changes from the view model refill the grid and re-render the component. Disposal
 * removes the subscription and disposes the grid.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Grid;
using Zenrinia.Spa.Views.Components.Reporting.HR.CoursesPerformed;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Reporting.HRReport;

namespace Zenrinia.Spa.Views.Components.HR.Courses;

public sealed class CoursesComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Set once loading finishes and cleared by the first render that follows. Grid setup and the
    /// first data load therefore happen exactly once, and only after JsGrid has been captured.
    /// </summary>
    private bool _loadDataInGrid;

    [Inject]  private IAppCommonsService              AppCommons     { get; set; }
    [Inject]  private CoursesComponentViewModel  ViewModel      { get; set; }
    [Inject]  private ICommonsJsInterop          JsInterop      { get; set; }
    [Inject]  private IHRReportRpc               HRReportRpc    { get; set; }
    [Inject]  private IUrlService                UrlService     { get; set; }

    private JsGridBase<CourseDataView>   JsGrid     { get; set; }
    private CourseEditDialog       EditDialog  { get; set; }
    private TelerikContextMenu<ContextMenuItemModel> FunctionsContextMenu { get; set; }
    private CoursesPerformedReportDialog CoursesPerformedReportDialog { get; set; }
    private IEnumerable<ContextMenuItemModel> FunctionsMenuItems { get; set; } = Enumerable.Empty<ContextMenuItemModel>();

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            // The flag is cleared before awaiting, so a render that happens during setup does not
            // start a second setup.
            _loadDataInGrid = false;
            await SetupGridAsync();

            var dataView = ViewModel.Data.DataItems.ToArray();
            JsGrid?.SetDataSource(dataView);
        }
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;

        SetupFunctionMenuItems();
    }

    protected override async Task OnInitializedAsync()
    {
        await ViewModel.LoadDataFromStateAsync();

        _loadDataInGrid = true;
    }

    #region EventHandlers

    private void HandleFunctionsButtonClicked()
    {
        // The element id must match the Id given to the toolbar button in BuildRenderTree. The
        // menu opens just below the button: for a button at Y 40 with height 30, it opens at Y 70.
        var boundingClientRect = JsInterop.GetBoundingClientRect("as-courses__functions-button");
        FunctionsContextMenu.ShowAsync(boundingClientRect.X, boundingClientRect.Y + boundingClientRect.Height);
    }



    /// <summary>
    /// These values are stored as ints in ContextMenuItemModel.CommandType and cast back when an
    /// item is clicked. None has no menu item.
    /// </summary>
    private enum FunctionsMenuItemType
    {
        None = 0,

        PrintCourseEmployees = 1,

        PrintPerformedCourses = 2,
    }

    private void HandleFunctionsContextMenuClicked(ContextMenuItemModel item)
    {
        // Command types that match no case are ignored.
        switch ((FunctionsMenuItemType)item.CommandType)
        {
            case FunctionsMenuItemType.PrintCourseEmployees: PrintCourseEmployees(); break;
            case FunctionsMenuItemType.PrintPerformedCourses: PrintPerformedCourses(); break;
        }
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            // Edit and Copy act on the single selected row, while Delete takes every selected id.
            // Any exception is handled by RunAndCatch.
            switch (args.CommandType)
            {
                case GridCommandType.Add: OpenEditingWindow(ViewModel.GetNewItemForEdit()); break;

                case GridCommandType.Edit:
                    var id = JsGrid.GetSingleSelectedId();
                    OpenEditingWindow(ViewModel.GetItemForEdit(id));
                    break;

                case GridCommandType.Copy:
                    var idCopy = JsGrid.GetSingleSelectedId();
                    OpenEditingWindow(ViewModel.GetItemAsCopy(idCopy));
                    break;

                case GridCommandType.Delete:
                    var idsToDelete = JsGrid.GetSelectedIds();
                    ViewModel.DeleteItems(idsToDelete);
                    break;
            }
        });
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field is null)
        {
            return;
        }

        var field = args.Field;
        var column = args.Column;

        // Fields not listed here keep the width the grid gives them by default.
        switch (field.Name)
        {
            case "Id":
                column.Width = "70px";
                break;

            case "Name":
                column.Width = "250px";
                break;

            case "Minutes":
                column.Width = "80px";
                break;

            case "ValidityYears":
                column.Width = "80px";
                break;

            case "Remarks":
                column.Width = "250px";
                break;
        }
    }

    #endregion

    #region MethodsPrivate

    /// <summary>
    /// Called by the view model whenever its data changes. StateHasChanged re-renders the component
    /// alongside the grid refresh.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
        StateHasChanged();
        return Task.CompletedTask;
    }

    public IEnumerable<long> GetIdSelectedCourseTypes()
    {
        return JsGrid.GetSelectedIds();
    }

    /// <summary>
    /// Returns false only when the selection is empty and showToast is true; in that case a toast
    /// is shown and the out value stays empty. With showToast false, an empty selection returns
    /// true together with an empty list.
    /// </summary>
    private bool TryGetTypeCoursesSelectedOrShowToast(out IEnumerable<long> idSelectedCourses, bool showToast = true)
    {
        idSelectedCourses = Enumerable.Empty<long>();
        var idCourses = GetIdSelectedCourseTypes();
        if (!idCourses.Any() && showToast)
        {
            AppCommons.ApplicationStateFacade.ShowToastInfo(AppStrings.Alert_Courses_SelectAtLeastOneCourse);
            return false;
        }

        idSelectedCourses = idCourses;
        return true;
    }

    private void PrintPerformedCourses()
    {
        CoursesPerformedReportDialog?.Show();
    }

    private async void PrintCourseEmployees()
    {
        // The report is not requested when no course is selected; the helper has already shown a
        // toast.
        if (!TryGetTypeCoursesSelectedOrShowToast(out var idCourses))
        {
            return;
        }

        // The company id and selected course ids are sent to the report service, and the returned
        // report id opens the report window. RunWaitAndCatchAsync wraps the whole call as a
        // processing operation.
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
                                                                                                  {
                                                                                                      var reportResult = await HRReportRpc.PrintCoursesEmployeesReportAsync(AppCommons.AppContext.IdCompany, idCourses);
                                                                                                      UrlService.OpenReportWindow(reportResult.ReportId);
                                                                                                  });
    }

    private void SetupFunctionMenuItems()
    {
        var printCoursesEmployeesMenuItem = new ContextMenuItemModel
                                       {
                                           CommandType = (int)FunctionsMenuItemType.PrintCourseEmployees,
                                           IconClass = "fas fa-print",
                                           Text = MainStrings.CoursesFunctionsMenuItemType_PrintCoursesEmployees
                                       };

        var printPerformedCoursesMenuItem = new ContextMenuItemModel
                                            {
                                                CommandType = (int)FunctionsMenuItemType.PrintPerformedCourses,
                                                IconClass = "fas fa-print",
                                                Text = MainStrings.CoursesFunctionsMenuItemType_PrintPerformedCourses
                                            };


        List<ContextMenuItemModel> functionsMenuItems = new()
                                                {
                                                    printCoursesEmployeesMenuItem,
                                                    printPerformedCoursesMenuItem
                                                };

        // Null entries are filtered out and the list is copied to an array, which is bound to the
        // context menu's Data.
        FunctionsMenuItems = functionsMenuItems.Where(o=>o != null).Select(o=>o).ToArray();
    }

    private void OpenEditingWindow(Course2 entity)
    {
        EditDialog?.Show(entity);
    }

    /// <summary>
    /// Column layout comes from the table descriptor for the view model's entity type. The callback
    /// adjusts column widths as each column is created from a field.
    /// </summary>
    private async Task SetupGridAsync()
    {
        var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
        await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    #endregion


    public void Dispose()
    {
        // Unsubscribing stops the view model from calling HandleViewModelDataChanged on a disposed
        // component.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }

    /// <summary>
    /// The reference captures fill JsGrid, EditDialog, FunctionsContextMenu and
    /// CoursesPerformedReportDialog only after a render. Code that uses them therefore checks for
    /// null or runs after rendering.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-courses");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-courses__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-courses__grid-header as-grid__header\"></div>");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-courses__grid-container as-grid__container");
        builder.OpenComponent<JsGridBase<CourseDataView>>(7);
        builder.AddAttribute(8, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        builder.AddAttribute(9, "GridId", "courses");
        builder.AddAttribute(10, "CustomLeftToolBarActions", (RenderFragment)(toolbarBuilder =>
        {
            toolbarBuilder.OpenComponent<AsButton>(11);
            toolbarBuilder.AddAttribute(12, "Id", "as-courses__functions-button");
            toolbarBuilder.AddAttribute(13, "IconClass", "fas fa-bars");
            toolbarBuilder.AddAttribute(14, "CssClass", "as-courses__hr-functions-button");
            toolbarBuilder.AddAttribute(15, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleFunctionsButtonClicked));
            toolbarBuilder.AddAttribute(16, "ChildContent", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.AddContent(17, MainStrings.EmployeesGridComponent_ActivitiesButton);
            }));
            toolbarBuilder.CloseComponent();
        }));
        builder.AddComponentReferenceCapture(18, value => JsGrid = (JsGridBase<CourseDataView>)value);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<CourseEditDialog>(19);
        builder.AddComponentReferenceCapture(20, value => EditDialog = (CourseEditDialog)value);
        builder.CloseComponent();

        builder.OpenComponent<TelerikContextMenu<ContextMenuItemModel>>(21);
        builder.AddAttribute(22, "Data", FunctionsMenuItems);
        builder.AddAttribute(23, "ImageUrlField", "IconImage");
        builder.AddAttribute(24, "OnClick", EventCallback.Factory.Create<ContextMenuItemModel>(this, EventHelper.AsNonRendering<ContextMenuItemModel>(HandleFunctionsContextMenuClicked)));
        builder.AddComponentReferenceCapture(25, value => FunctionsContextMenu = (TelerikContextMenu<ContextMenuItemModel>)value);
        builder.CloseComponent();

        builder.OpenComponent<CoursesPerformedReportDialog>(26);
        builder.AddComponentReferenceCapture(27, value => CoursesPerformedReportDialog = (CoursesPerformedReportDialog)value);
        builder.CloseComponent();
    }
}
