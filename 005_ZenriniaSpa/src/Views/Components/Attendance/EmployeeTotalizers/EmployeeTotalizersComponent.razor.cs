/*
 * Shows a grid of employee totalizer results, lets the user recompute (normal or forced), edit,
 * delete or close the selected rows, and picks the time format and the date the results are shown
 * at. The markup is built by hand in BuildRenderTree, and the grid, dialogs and context menu are
 * reached through captured component references. The injected view model owns the data: the
 * component calls its Init and InitAsync, listens to its DataChanged event and copies DataItems
 * into the JS grid whenever that event fires. Each user action follows one chain: read the grid
 * selection, optionally open a dialog and a typed-phrase confirmation, run the view model call
 * inside RunWaitAndCatchAsync, then reload the totalizer values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.Metadata;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.Model.JsInterop;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels.Attendance.EmployeesTotalizersComponent;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Dialogs.ConfirmWithTextPhrase;
using Zenrinia.Spa.Views.Components.Attendance.Totalizers;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeTotalizers;

[Authorize]
public sealed class EmployeeTotalizersComponent : ComponentBase, IDisposable
{
  /// <summary>
  /// Set once InitAsync has returned and consumed by the next OnAfterRenderAsync, so the grid is
  /// set up and filled once, after the JsGrid reference has been captured by a render.
  /// </summary>
  private bool _loadDataInGrid;

  private IEnumerable<ContextMenuItemModel> FunctionsMenuItems { get; set; } = Enumerable.Empty<ContextMenuItemModel>();

  /// <summary>
  /// Values are cast to int and stored in ContextMenuItemModel.CommandType, then compared back in
  /// HandleFunctionsContextMenuClicked, so the numbers must stay in sync on both sides.
  /// </summary>
  private enum FunctionsMenuItemType
  {
    None = 0,
    CloseSelectedTotalizers = 1,
  }

  [Inject] private IAppCommonsService AppCommons { get; set; } = default!;
  [Inject] private EmployeesTotalizersComponentViewModel ViewModel { get; set; } = default!;
  [Inject] private ICommonsJsInterop JsInterop { get; set; } = default!;

  private JsGridBase<TotalizerResultDataView>? JsGrid { get; set; }
  private AssignedTotalizerEditDialog? AssignedTotalizerEditDialog { get; set; }
  private TelerikContextMenu<ContextMenuItemModel> FunctionsContextMenu { get; set; } = default!;
  private DateSelectionDialog? DateSelectionDialog { get; set; }
  private ConfirmWithTextPhraseDialog? ConfirmWithTextPhraseDialog { get; set; }

  /// <summary>
  /// Runs before OnInitializedAsync, so Init and the DataChanged subscription are in place before
  /// InitAsync loads anything; the menu items also exist before the first render reads them.
  /// </summary>
  protected override void OnInitialized()
  {
    ViewModel.Init();
    ViewModel.DataChanged += HandleViewModelDataChanged;
    SetupFunctionMenuItems();
  }

  protected override async Task OnInitializedAsync()
  {
    // The flag is set only after this await returns, so the after-render pass that does the grid
    // setup sees the loaded view model data.
    await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.InitAsync);
    _loadDataInGrid = true;
  }

  /// <summary>
  /// firstRender is ignored: the grid reference exists only after a render, and the data only after
  /// InitAsync, so the flag decides instead. It is cleared before the await so a render during
  /// setup cannot run the setup twice.
  /// </summary>
  protected override async Task OnAfterRenderAsync(bool firstRender)
  {
    if (_loadDataInGrid)
    {
      _loadDataInGrid = false;
      await SetupGridAsync();

      JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
    }
  }

  protected override void BuildRenderTree(RenderTreeBuilder builder)
  {
    // Sequence numbers are fixed literals per source position, which Blazor's diffing relies on;
    // the gaps in the numbering are simply unused values, and changing a number for an existing
    // position alters how diffs match.
    builder.OpenElement(0, "div");
    builder.AddAttribute(1, "class", "employees-totalizers-component");

    builder.OpenElement(2, "div");
    builder.AddAttribute(3, "class", "employees-totalizers-component__grid-header");

    builder.OpenElement(4, "div");
    builder.AddAttribute(5, "class", "employees-totalizers-component__grid-header-left");

    builder.OpenComponent<AsButton>(6);
    builder.AddAttribute(7, "IconClass", "fa fa-sync");
    builder.AddAttribute(8, "ButtonType", AsButtonType.Primary);
    // Refresh and Force update both recompute only the selected rows; this one passes false and
    // the next button passes true to ComputeTotalizersAsync.
    builder.AddAttribute(9, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleRefreshButtonClickedAsync));
    builder.AddAttribute(10, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(11, AppStrings.Refresh)));
    builder.CloseComponent();

    builder.OpenComponent<AsButton>(13);
    builder.AddAttribute(14, "IconClass", "fa fa-sync as-color-danger");
    builder.AddAttribute(15, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleForceUpdateButtonClickedAsync));
    builder.AddAttribute(16, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(17, AppStrings.Totalizers_ForceUpdate)));
    builder.CloseComponent();

    builder.OpenComponent<AsButton>(19);
    // The same id string is passed to GetBoundingClientRect in HandleFunctionsButtonClicked to
    // place the context menu, so both must change together.
    builder.AddAttribute(20, "Id", "employees-totalizers-component__functions-button");
    builder.AddAttribute(21, "IconClass", "fas fa-bars");
    builder.AddAttribute(22, "CssClass", "employees-totalizers-component__functions-button");
    builder.AddAttribute(23, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleFunctionsButtonClicked));
    builder.AddAttribute(24, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(25, MainStrings.EmployeesGridComponent_ActivitiesButton)));
    builder.CloseComponent();

    builder.CloseElement();

    builder.OpenElement(27, "div");
    builder.AddAttribute(28, "class", "employees-totalizers-component__grid-header-right");

    builder.OpenElement(29, "div");
    builder.AddAttribute(30, "class", "employees-totalizers-component__time-format");
    builder.OpenElement(31, "label");
    builder.AddContent(32, AppStrings.Format);
    builder.CloseElement();

    builder.OpenComponent<AsDropDownList<TypedValueLabelItem<TimeFormat>, TimeFormat>>(34);
    builder.AddAttribute(35, "Data", ViewModel.Data.TimeFormats);
    builder.AddAttribute(36, "Value", ViewModel.Data.SelectedTimeFormat);
    // The lambda returns the Task from HandleTimeFormatChanged, so the EventCallback awaits the
    // reload that follows the format change.
    builder.AddAttribute(37, "ValueChanged", EventCallback.Factory.Create<TimeFormat>(this, t => HandleTimeFormatChanged(t)));
    builder.AddAttribute(38, "Width", "140px");
    builder.CloseComponent();
    builder.CloseElement();

    builder.OpenElement(40, "div");
    builder.AddAttribute(41, "class", "employees-totalizers-component__show-at-date");
    builder.OpenElement(42, "label");
    builder.AddContent(43, AppStrings.Totalizers_ShowAtDate);
    builder.CloseElement();

    builder.OpenComponent<AsDatePicker<DateTime?>>(45);
    builder.AddAttribute(46, "Value", ViewModel.Data.ShowAtDate);
    builder.AddAttribute(47, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, v => HandleDateToShowChanged(v)));
    builder.CloseComponent();

    builder.OpenComponent<AsButton>(49);
    builder.AddAttribute(50, "IconClass", "fas fa-times");
    builder.AddAttribute(51, "CssClass", "as-icon-button");
    builder.AddAttribute(52, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClearDateToShowClicked));
    builder.CloseComponent();

    builder.CloseElement();
    builder.CloseElement();
    builder.CloseElement();

    builder.OpenElement(54, "div");
    builder.AddAttribute(55, "class", "employees-totalizers-component__grid-container");

    // Only the delete command is shown besides the grid's own commands; every command click ends
    // in HandleGridCommandButtonClicked, which reads the selection from the grid rather than from
    // the event args.
    builder.OpenComponent<JsGridBase<TotalizerResultDataView>>(56);
    builder.AddAttribute(57, "GridId", "totalizers-results");
    builder.AddAttribute(58, "CssClass", "totalizers-results-component__grid");
    builder.AddAttribute(59, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleGridCommandButtonClicked));
    builder.AddAttribute(60, "ShowDeleteCommand", true);
    builder.AddAttribute(61, "ShowDuplicateRowCommand", false);
    builder.AddAttribute(62, "ShowNewRowCommand", false);
    builder.AddAttribute(63, "ShowSimpleFilter", true);
    builder.AddComponentReferenceCapture(64, value => JsGrid = (JsGridBase<TotalizerResultDataView>)value);
    builder.CloseComponent();

    builder.CloseElement();
    builder.CloseElement();

    builder.OpenComponent<AssignedTotalizerEditDialog>(66);
    builder.AddComponentReferenceCapture(67, value => AssignedTotalizerEditDialog = (AssignedTotalizerEditDialog)value);
    builder.CloseComponent();

    builder.OpenComponent<DateSelectionDialog>(69);
    builder.AddComponentReferenceCapture(70, value => DateSelectionDialog = (DateSelectionDialog)value);
    builder.CloseComponent();

    builder.OpenComponent<ConfirmWithTextPhraseDialog>(72);
    builder.AddComponentReferenceCapture(73, value => ConfirmWithTextPhraseDialog = (ConfirmWithTextPhraseDialog)value);
    builder.CloseComponent();

    builder.OpenComponent<TelerikContextMenu<ContextMenuItemModel>>(75);
    builder.AddAttribute(76, "Data", FunctionsMenuItems);
    builder.AddAttribute(77, "ImageUrlField", "IconImage");
    builder.AddAttribute(78, "OnClick", EventCallback.Factory.Create<ContextMenuItemModel>(this, EventHelper.AsNonRendering<ContextMenuItemModel>(HandleFunctionsContextMenuClicked)));
    builder.AddComponentReferenceCapture(79, value => FunctionsContextMenu = (TelerikContextMenu<ContextMenuItemModel>)value);
    builder.CloseComponent();
  }

  /// <summary>
  /// An empty selection makes every command a no-op. Edit uses only the first selected id and
  /// Single throws if DataItems holds zero or several rows with that id; Delete silently drops
  /// selected ids that match no loaded row.
  /// </summary>
  private void HandleGridCommandButtonClicked(GridBaseCommandArgs args)
  {
    GridCommandType commandType = args.CommandType;
    long[] idsSelected = GetIdSelected();

    if (!idsSelected.Any())
    {
      return;
    }

    switch (commandType)
    {
      case GridCommandType.Edit:

        long idAssignedTotalizer = idsSelected.First();
        TotalizerResultDataView partialTotalizer = ViewModel.Data.DataItems.Where(o => o.Id == idAssignedTotalizer).Single();
        EditAssignedTotalizer(partialTotalizer);

        break;

      case GridCommandType.Delete:

        TotalizerResultDataView[] selectedItems = ViewModel.Data.DataItems
                                               .Where(o => idsSelected.Contains(o.Id))
                                               .ToArray();

        DeleteAssignedTotalizers(selectedItems);

        break;
    }
  }

  /// <summary>
  /// With no rows selected nothing is computed or reloaded. The computation and the reload run as
  /// two separate wait scopes, Processing then LoadingData.
  /// </summary>
  private async Task HandleRefreshButtonClickedAsync()
  {
    long[] idsSelected = GetIdSelected();

    if (!idsSelected.Any())
    {
      return;
    }

    await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
    {
      await ViewModel.ComputeTotalizersAsync(idsSelected, false);
    });

    await LoadTotalizerValuesAsync();
  }

  private async Task HandleForceUpdateButtonClickedAsync()
  {
    long[] idsSelected = GetIdSelected();

    if (!idsSelected.Any())
    {
      return;
    }

    await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
    {
      await ViewModel.ComputeTotalizersAsync(idsSelected, true);
    });

    await LoadTotalizerValuesAsync();
  }

  /// <summary>
  /// The null-forgiving operator means this throws if called before the grid reference is captured;
  /// the handlers that use it are reachable only from rendered buttons.
  /// </summary>
  private long[] GetIdSelected()
  {
    return JsGrid!.GetSelectedIds();
  }

  private Task HandleTimeFormatChanged(TimeFormat format)
  {
    ViewModel.SetTimeFormat(format);
    return LoadTotalizerValuesAsync();
  }

  private Task HandleDateToShowChanged(DateTime? date)
  {
    ViewModel.SetDateToShowResultsFor(date);
    return LoadTotalizerValuesAsync();
  }

  /// <summary>
  /// Clearing resets the date to today instead of null, and then reloads like a normal date change.
  /// </summary>
  private Task HandleClearDateToShowClicked()
  {
    ViewModel.SetDateToShowResultsFor(UtilDateTime.Today);
    return LoadTotalizerValuesAsync();
  }

  /// <summary>
  /// Passed to SetupAsync as the per-column callback. Widths are chosen by the field's name; fields
  /// not listed keep the grid's default width, and a column without a field is left unchanged.
  /// </summary>
  private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
  {
    if (args.Field == null)
    {
      return;
    }

    FieldDescriptor field = args.Field;
    GridColumnDefinition column = args.Column;

    switch (field.Name)
    {
      case nameof(TotalizerResultDataView.IdEmployee):
      case nameof(TotalizerResultDataView.IdEmployeeCategory):
      case nameof(TotalizerResultDataView.RemainingOnComputed):
        column.Width = "200px";
        break;

      case nameof(TotalizerResultDataView.IdTotalizerDefinition):
      case nameof(TotalizerResultDataView.ComputedValue):
        column.Width = "180px";
        break;

      case nameof(TotalizerResultDataView.ReportedValue):
        column.Width = "220px";
        break;

      case nameof(TotalizerResultDataView.InitialValue):
      case nameof(TotalizerResultDataView.ExpectedRemaining):
        column.Width = "170px";
        break;

      case nameof(TotalizerResultDataView.RemainingTotal):
      case nameof(TotalizerResultDataView.RemainingValue):
        column.Width = "160px";
        break;

      case nameof(TotalizerResultDataView.AccruedValue):
        column.Width = "130px";
        break;

      case nameof(TotalizerResultDataView.Expected):
        column.Width = "120px";
        break;

      case nameof(TotalizerResultDataView.ComputedDate):
        column.Width = "140px";
        break;
    }
  }

  private void HandleFunctionsContextMenuClicked(ContextMenuItemModel item)
  {
    if (item.CommandType == (int)FunctionsMenuItemType.CloseSelectedTotalizers)
    {
      CloseSelectedEmployeeTotalizers();
    }
  }

  /// <summary>
  /// The menu opens just under the button: a rect with X 10, Y 50 and Height 32 puts it at (10,
  /// 82). The ShowAsync task is not awaited.
  /// </summary>
  private void HandleFunctionsButtonClicked()
  {
    BoundingClientRect buttonPosition = JsInterop.GetBoundingClientRect("employees-totalizers-component__functions-button");
    FunctionsContextMenu.ShowAsync(buttonPosition.X, buttonPosition.Y + buttonPosition.Height);
  }

  /// <summary>
  /// Runs whenever the view model raises DataChanged; the whole DataItems sequence is copied into a
  /// new array for the grid, then the component re-renders for the toolbar values.
  /// </summary>
  private Task HandleViewModelDataChanged()
  {
    JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
    
    StateHasChanged();

    return Task.CompletedTask;
  }

  /// <summary>
  /// Each row becomes one list entry such as "A - B - 2023 [ID 42]". Each entry is HTML-encoded
  /// before being wrapped in li, because the assembled string goes to the dialog as HTML.
  /// </summary>
  private void DeleteAssignedTotalizers(TotalizerResultDataView[] totalizersData)
  {
    IEnumerable<string> assignedTotalizersText = totalizersData
                                               .Select(o => (string)$"{o.EmployeeLabel} - {o.TotalizerDefinitionLabel} - {o.BeginDate.Year} [ID {o.Id}]");

    string innerHtml = "<ul>";

    foreach (string assignedTotalizerText in assignedTotalizersText)
    {
      innerHtml += $"<li>{WebUtility.HtmlEncode(assignedTotalizerText)}</li>";
    }

    innerHtml += "</ul>";

    // Deletion happens only when the user confirms with the typed phrase; this method does not
    // itself reload the grid afterwards.
    ConfirmWithTextPhraseDialog?.Show(AppStrings.ConfirmText_DeleteTotalizers, MainStrings.EmployeeTotalizers_DeleteSelectedTotalizers, innerHtml, async res =>
    {
      if (res != DialogResult.Ok)
      {
        return;
      }

      await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
      {
        await ViewModel.DeleteTotalizersAsync(totalizersData.Select(o => o.Id));
      });
    });
  }

  /// <summary>
  /// The dialog is opened for one employee and the row's id. On OK the callback expects exactly one
  /// assigned totalizer back, since Single throws otherwise, recomputes that one without forcing
  /// and reloads the values.
  /// </summary>
  private void EditAssignedTotalizer(TotalizerResultDataView totalizerData)
  {
    AssignedTotalizerEditDialog?.Show(new[] { totalizerData.IdEmployee }, totalizerData.Id, async (res, assignedTotalizers) =>
    {
      if (res != DialogResult.Ok)
      {
        return;
      }

      long idNewTotalizer = assignedTotalizers.Single().Id;

      await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
      {
        await ViewModel.ComputeTotalizersAsync(new[] { idNewTotalizer }, false);
      });

      await LoadTotalizerValuesAsync();
    });
  }

  /// <summary>
  /// Returns the latest date over all rows, taking each row's ComputedDate, or its BeginDate when
  /// the computed date is empty. Example: one row computed on day 10 and another never computed
  /// with begin day 20 gives day 20. An empty input returns null.
  /// </summary>
  private static DateTime? GetTotalizersProposedClosingDate(IEnumerable<TotalizerResultDataView> totalizers)
  {
    DateTime? proposedClosingDate = null;

    foreach (TotalizerResultDataView totalizer in totalizers)
    {
      DateTime? remainingDate = totalizer.ComputedDate;

      if (UtilDateTime.IsEmptyDate(remainingDate))
      {
        remainingDate = totalizer.BeginDate;
      }

      // When remainingDate is null the lifted comparison is false, so a value already found is
      // kept; a null found first is replaced by the next row's date.
      if (proposedClosingDate.HasValue && !(proposedClosingDate < remainingDate))
      {
        continue;
      }

      proposedClosingDate = remainingDate;
    }

    return proposedClosingDate;
  }

  private void CloseSelectedEmployeeTotalizers()
  {
    // Unlike GetIdSelected this read is null-safe, so a missing grid falls back to an empty
    // selection and the info toast.
    IEnumerable<long>? idSelected = JsGrid?.GetSelectedIds() ?? Enumerable.Empty<long>();
    if (!idSelected.Any())
    {
      AppCommons.ApplicationStateFacade.ShowToastInfo(AppStrings.Alert_NoItemSelected);
      return;
    }

    TotalizerResultDataView[] totalizers = ViewModel.Data.DataItems
                                              .Where(o => idSelected.Contains(o.Id))
                                              .ToArray();

    DateTime? proposedClosingDate = GetTotalizersProposedClosingDate(totalizers);

    if (!totalizers.Any())
    {
      AppCommons.ApplicationStateFacade.ShowToastInfo(AppStrings.Alert_NoItemSelected);
      return;
    }

    // Max throws on an empty array. The check above covers ids that no longer match a loaded row,
    // so totalizers is not empty here. This date is passed to the dialog along with the proposed
    // date.
    DateTime maxBeginDate = totalizers.Max(o => o.BeginDate);

    // Cancel or an empty date ends the flow. The ids passed on are the raw grid selection,
    // including any that matched no loaded row, not just the rows used to compute the proposed
    // date.
    DateSelectionDialog?.Show(proposedClosingDate, maxBeginDate, null, AppStrings.Commons_ClosingDate, showBackdateCheckBox: true, (res, value) =>
    {
      if (res != DialogResult.Ok || UtilDateTime.IsEmptyDate(value))
      {
        return;
      }

      AskConfirmAndCloseEmployeeTotalizers(idSelected, value!.Value);
    });
  }

  /// <summary>
  /// Second step of closing, after the date was chosen: the user must type the confirmation phrase,
  /// then the view model closes the ids at that date and the values are reloaded.
  /// </summary>
  private void AskConfirmAndCloseEmployeeTotalizers(IEnumerable<long> idAssignedTotalizers, DateTime closingDate)
  {
    ConfirmWithTextPhraseDialog?.Show(
      confirmationPhrase: AppStrings.ConfirmText_CloseTotalizers,
      title: AppStrings.EmployeeTotalizersFunctionsMenuItemType_CloseSelectedTotalizers,
      additionalHtmlDescription: null,
      closeCallback: async (DialogResult res) =>
      {
        if (res != DialogResult.Ok) return;

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
          await ViewModel.CloseTotalizersAsync(idAssignedTotalizers, closingDate);
        });

        await LoadTotalizerValuesAsync();
      });
  }

  /// <summary>
  /// Columns come from the static table descriptor for TotalizerResultDataView, and
  /// HandleGridBaseColumnFromFieldCreated adjusts each column's width as it is created.
  /// </summary>
  private async Task SetupGridAsync()
  {
    ITableDescriptor tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor<TotalizerResultDataView>();
    await JsGrid!.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
  }

  /// <summary>
  /// Every reload after a format, date, edit, refresh or close goes through here, so all of them
  /// share the LoadingData wait state and its error handling.
  /// </summary>
  private async Task LoadTotalizerValuesAsync()
  {
    await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
    {
      await ViewModel.LoadTotalizerValuesAsync(true);
    });
  }

  /// <summary>
  /// Built once during OnInitialized, so FunctionsMenuItems already holds the close item when the
  /// context menu first renders.
  /// </summary>
  private void SetupFunctionMenuItems()
  {
    ContextMenuItemModel? closeItem = new()
    {
      CommandType = (int)FunctionsMenuItemType.CloseSelectedTotalizers,
      IconClass = CssClasses.Info("fas fa-lock"),
      Text = AppStrings.EmployeeTotalizersFunctionsMenuItemType_CloseSelectedTotalizers
    };

    ContextMenuItemModel?[] items = new[]
    {
      closeItem
    };

    FunctionsMenuItems = items.Where(o => o != null).Select(o => o!).ToArray();
  }

  /// <summary>
  /// Removing the handler stops the view model from calling back into this component after
  /// disposal; the grid is disposed only if its reference was captured.
  /// </summary>
  public void Dispose()
  {
    ViewModel.DataChanged -= HandleViewModelDataChanged;

    JsGrid?.Dispose();
  }
}
