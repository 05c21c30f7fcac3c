/*
 * Shows the task queue in a JS-backed grid, with refresh and download buttons above it. The
 * injected view model is initialized synchronously and then loaded asynchronously under the
 * loading wrapper. After that load, _loadDataInGrid makes the next OnAfterRenderAsync set up the
 * grid columns and push the data once. Later changes arrive through the view model's DataChanged
 * event, which refreshes the grid and re-renders. Grid delete commands and the download button act
 * on the rows selected in the grid. Dispose unsubscribes from the event and disposes the grid.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Application;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.ViewModels.Application.TasksQueueComponent;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Application.Tasks.TaskCreationActions;
using Zenrinia.Spa.Views.Components.Application.Tasks.TaskCreationDialogs;

namespace Zenrinia.Spa.Views.Components.Application.Tasks;

[Authorize]
public sealed class TasksQueueComponent : ComponentBase, IDisposable {
  #region Properties

  [Inject]
  private IAppCommonsService AppCommons { get; set; }

  [Inject]
  private TasksQueueComponentViewModel ViewModel { get; set; }
  private JsGridBase<TaskDataView> JsGrid { get; set; }

  #endregion

  #region Fields

  /// <summary>
  /// Set once the initial async load ends, and cleared by the first OnAfterRenderAsync that sees
  /// it.
  /// </summary>
  private bool _loadDataInGrid = false;

  #endregion

  #region Lifecycle

  /// <summary>
  /// The flag is cleared before the await, so renders that happen during setup do not start a
  /// second setup. Columns are set up before the first data is pushed.
  /// </summary>
  protected override async Task OnAfterRenderAsync(bool firstRender) {
    if (!_loadDataInGrid) {
      return;
    }

    _loadDataInGrid = false;
    await SetupGridAsync();

    JsGrid?.SetDataSource(ViewModel.DataItems.ToArray());
  }

  protected override void OnInitialized() {
    // Subscribing before InitAsync lets changes raised during the initial load reach
    // HandleViewModelDataChanged.
    ViewModel.Init();
    ViewModel.DataChanged += HandleViewModelDataChanged;
  }

  protected override async Task OnInitializedAsync() {
    await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.InitAsync);

    // The wrapper's result is ignored, so the flag is set even if loading failed. Blazor then
    // renders again, and OnAfterRenderAsync performs the grid setup.
    _loadDataInGrid = true;
  }

  #endregion

  #region Rendering

  protected override void BuildRenderTree(RenderTreeBuilder builder) {
    builder.OpenElement(0, "div");
    builder.AddAttribute(1, "class", "tasks-queue-component");

    builder.OpenElement(2, "div");
    builder.AddAttribute(3, "class", "tasks-queue-component__grid-header");

    builder.OpenElement(4, "div");
    builder.AddAttribute(5, "class", "tasks-queue-component__grid-header-left");
    builder.OpenComponent<AsButton>(6);
    builder.AddAttribute(7, "IconClass", "fa fa-sync");
    builder.AddAttribute(8, "ButtonType", AsButtonType.Primary);
    builder.AddAttribute(9, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleRefreshButtonClicked));
    builder.AddAttribute(10, "ChildContent", (RenderFragment)(content => content.AddContent(11, AppStrings.Refresh)));
    builder.CloseComponent();
    builder.CloseElement();

    builder.OpenElement(13, "div");
    builder.AddAttribute(14, "class", "tasks-queue-component__grid-header-right");
    builder.OpenElement(15, "div");
    builder.AddAttribute(16, "class", "tasks-queue-component__download-file");
    builder.OpenComponent<AsButton>(17);
    builder.AddAttribute(18, "IconClass", "fa fa-download");
    builder.AddAttribute(19, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleDownloadButtonClicked));
    builder.AddAttribute(20, "ChildContent", (RenderFragment)(content => content.AddContent(21, AppStrings.Commons_Download)));
    builder.CloseComponent();
    builder.CloseElement();
    builder.CloseElement();

    builder.CloseElement();

    builder.OpenElement(23, "div");
    builder.AddAttribute(24, "class", "tasks-queue-component__grid-container");
    builder.OpenComponent<JsGridBase<TaskDataView>>(25);
    builder.AddAttribute(26, "GridId", "tasks-queue");
    builder.AddAttribute(27, "CssClass", "tasks-queue__grid");
    builder.AddAttribute(28, "ShowDeleteCommand", true);
    builder.AddAttribute(29, "ShowDuplicateRowCommand", false);
    builder.AddAttribute(30, "ShowEditRowCommand", false);
    builder.AddAttribute(31, "ShowNewRowCommand", false);
    builder.AddAttribute(32, "CommandButtonClicked", (Action<GridBaseCommandArgs>)HandleCommandButtonClicked);
    // The grid reference captured here is used by setup, data pushes, selection reads and Dispose.
    builder.AddComponentReferenceCapture(33, value => JsGrid = (JsGridBase<TaskDataView>)value);
    builder.CloseComponent();
    builder.CloseElement();

    builder.CloseElement();
  }

  #endregion

  #region Event handling

  /// <summary>
  /// Only the Delete command does anything; other command types are ignored. The ids currently
  /// selected in the grid are passed to the view model inside RunAndCatch.
  /// </summary>
  private void HandleCommandButtonClicked(GridBaseCommandArgs args) {
    void Del() {
      if (args.CommandType == GridCommandType.Delete) {
        var idsForDelete = JsGrid.GetSelectedIds();
        ViewModel.DeleteItems(idsForDelete);
      }
    }

    AppCommons.ApplicationStateFacade.RunAndCatch(Del);
  }

  private void HandleRefreshButtonClicked() {
    // The returned task is not awaited, so the click handler returns while loading continues under
    // the wait wrapper.
    LoadTasksAsync();
  }

  private void HandleDownloadButtonClicked() {
    void Download() {
      var idsForDownloaded = JsGrid.GetSelectedIds();

      if (!idsForDownloaded.Any()) {
        AppCommons.ApplicationStateFacade.ShowToastInfo("Nessun elemento selezionato");
        return;
      }

      // Computation tasks are dropped because they produce no file. If three rows are selected,
      // one Computation and two others with different creation times, only the newer of the two
      // others is used.
      var entries = ViewModel.DataItems.Where(o => idsForDownloaded.Contains(o.Id)).ToArray();
      var filteredEntries = entries.Where(o => o.Type != TaskType2.Computation).ToArray();

      if (!filteredEntries.Any()) {
        AppCommons.ApplicationStateFacade.ShowToastInfo("Questo tipo di elaborazione non genera file scaricabili");
        return;
      }

      var lastEntry = filteredEntries.OrderByDescending(o => o.CreationTime).First();
      lastEntry.GetSourceTask();

      // Only a Completed task is downloaded; any other state shows an info toast and stops.
      if (lastEntry.TaskState != TaskState2.Completed) {
        string message = $"Questa elaborazione non è stata completata.";
        AppCommons.ApplicationStateFacade.ShowToastInfo(message);
        return;
      }

      // The download is requested from the view model using the task's Ticket.
      ViewModel.ProcessDownloadTaskOutput(lastEntry.Ticket);
    }

    AppCommons.ApplicationStateFacade.RunAndCatch(Download);
  }

  /// <summary>
  /// Hook passed to SetupAsync. Widths are set for five named columns only; other columns and
  /// entries with a null Field are left unchanged.
  /// </summary>
  private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args) {
    if (args.Field is null) {
      return;
    }

    FieldDescriptor field = args.Field;
    GridColumnDefinition columnDef = args.Column;

    switch (field.Name) {
      case nameof(TaskDataView.TaskState):
        columnDef.Width = "100px";
        break;
      case nameof(TaskDataView.Description):
        columnDef.Width = "250px";
        break;
      case nameof(TaskDataView.Type):
        columnDef.Width = "100px";
        break;
      case nameof(TaskDataView.SubType):
        columnDef.Width = "150px";
        break;
      case nameof(TaskDataView.CreationTime):
        columnDef.Width = "180px";
        break;
    }
  }

  /// <summary>
  /// DataChanged can fire before the grid reference is captured, so the grid update is
  /// null-conditional. StateHasChanged still runs in that case.
  /// </summary>
  private Task HandleViewModelDataChanged() {
    JsGrid?.SetDataSource(ViewModel.DataItems.ToArray());
    StateHasChanged();
    return Task.CompletedTask;
  }

  /// <summary>
  /// The column layout comes from the static descriptor catalogue for TaskDataView. It is called
  /// from OnAfterRenderAsync, when the grid reference has already been captured.
  /// </summary>
  private async Task SetupGridAsync() {
    var tableDef = TableDescriptorsStaticCatalogue.GetTableDescriptor<TaskDataView>();
    await JsGrid.SetupAsync(tableDef, HandleGridBaseColumnFromFieldCreated);
  }

  #endregion

  #region Other methods

  private async Task LoadTasksAsync() {
    await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
      RequestedOperationType.LoadingData,
      ViewModel.LoadTasksAsync);
  }

  #endregion

  #region IDisposable

  /// <summary>
  /// Unsubscribing removes the view model's reference to this component's handler. The grid is
  /// disposed only if it was captured.
  /// </summary>
  public void Dispose() {
    ViewModel.DataChanged -= HandleViewModelDataChanged;
    JsGrid?.Dispose();
  }

  #endregion
}
