/*
 * Shows a list of base voice records in a JavaScript-backed grid and opens an edit dialog for
 * adding, copying or editing a row. The injected view model loads the data during initialization,
 * and a flag carries the success of that load into the next after-render pass, where the grid
 * columns are set up and filled. Grid command buttons are dispatched to the view model or the
 * dialog, and the view model's DataChanged event refreshes the grid. The grid and dialog
 * references exist only after the first render captures them.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.ViewModels.Attendance.BaseVoicesComponent;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Attendance.BaseVoices.BaseVoiceEdit;
using Zenrinia.Spa.Views.Bases.Grid;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.State;


namespace Zenrinia.Spa.Views.Components.Attendance.BaseVoices;


public sealed class BaseVoicesComponent: ComponentBase, IDisposable
  {
  #region View model...

  [Inject]
  private IAppCommonsService AppCommons { get; set; } = default!;

  [Inject]
  private BaseVoicesComponentViewModel ViewModel { get; set; } = default!;
  #endregion


  #region Grid...

  private JsGridBase<BaseVoiceDataView> JsGrid { get; set; } = default!;

  /// <summary>
  /// Set only when the async load succeeds, and consumed by the next OnAfterRenderAsync so that
  /// grid setup and the first fill happen once.
  /// </summary>
  private Boolean _loadDataInGrid = false;

  private BaseVoiceEditDialog EditDialog
    { get; set; } = default!;
  #endregion

  #region Component lifeˇcycle...

  protected override async Task OnAfterRenderAsync(Boolean firstRender)
    {
    if((!this._loadDataInGrid))
      return;

    // Cleared before awaiting so a render triggered during setup does not start the setup again.
    this._loadDataInGrid = false;
    await SetupGridAsync();

    // --------------------------------------------------
    if (this.JsGrid is null)
      return;

    // Copied to an array so the grid receives a snapshot rather than the live view-model sequence.
    BaseVoiceDataView[] items = this.ViewModel.Data.DataItems.ToArray();
    JsGrid.SetDataSource(items, false);
    }

  protected override void OnInitialized()
    {
    this.ViewModel.Init();
    this.ViewModel.DataChanged += HandleViewModelDataChanged;
    }

  protected override async Task OnInitializedAsync()
    {
    // A null result from the facade counts as a successful load here; any other result leaves the
    // grid unset and empty.
    if (await this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData,
      async () => await ViewModel.InitAsync()) is null)
      this._loadDataInGrid = true;
    }

  // ======================================================================================================
  private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
    // Every command runs inside the facade's RunAndCatch, so a failure in selection or in the view
    // model is routed through it.
    this.AppCommons.ApplicationStateFacade.RunAndCatch(() =>
      {
      switch(args.CommandType)
        {
        // Commands other than the four below are ignored.
        default:
          return;

        case GridCommandType.Copy:     // 複写
          long selectedDuplicateId = JsGrid.GetSingleSelectedId();
          OpenEditingWindow(ViewModel.GetItemAsCopy(selectedDuplicateId));
          return;

        case GridCommandType.Edit:
          long selectedUpdateId = JsGrid.GetSingleSelectedId();
          OpenEditingWindow(ViewModel.GetItemForEdit(selectedUpdateId));
          return;

        case GridCommandType.Add:
          OpenEditingWindow(ViewModel.GetNewItemForEdit());
          return;

        case GridCommandType.Delete:
          // Delete works on all selected rows, unlike Copy and Edit, which take a single selected
          // id.
          long[] ids = JsGrid.GetSelectedIds();
          ViewModel.DeleteItems(ids);
          return;
          }
      });
    }


  /// <summary>
  /// Called once per column while the grid is set up; columns without a field keep the width the
  /// grid gave them.
  /// </summary>
  private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
    if (args.Field is null)
      return;

    FieldDescriptor f = args.Field;
    GridColumnDefinition c = args.Column;

    // For example, "ExportPayCode2" gets 120px, while any field not listed, such as one named
    // "Amount", gets 100px.
    switch(f.Name)
      {
      case "Id":
        c.Width = "70px";
        break;

      case "Description":
        c.Width = "200px";
        break;

      case "ExportPayCode1":
      case "ExportPayCode2":
        c.Width = "120px";
        break;

      default:
        c.Width = "100px";
        break;
      }
    }

  private Task HandleViewModelDataChanged()
    {
    // The null check skips the refresh when the grid reference has not yet been captured, but
    // still re-renders.
    this.JsGrid?.SetDataSource(this.ViewModel.Data.DataItems.ToArray());

    this.StateHasChanged();
    return Task.CompletedTask;
    }

  private void OpenEditingWindow(BaseVoice2 entity)
    => this.EditDialog?.Show(entity);
  #endregion



  #region Grid...

  private async Task SetupGridAsync()
    {
    ITableDescriptor table = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
    await JsGrid.SetupAsync(table, HandleGridBaseColumnFromFieldCreated);
    }
  #endregion

  #region Rendering...

  protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
    // The sequence numbers are fixed literals so the renderer can match elements between renders,
    // so they must stay unique and unchanged.
    builder.OpenElement(0, "div");
    builder.AddAttribute(1, "class", "as-base-voices");

    builder.OpenElement(2, "div");
    builder.AddAttribute(3, "class", "as-base-voices__grid-section as-grid__section");
    builder.AddMarkupContent(4, "<div class=\"as-base-voices__grid-header as-grid__header\"></div>");

    builder.OpenElement(5, "div");
    builder.AddAttribute(6, "class", "as-base-voices__grid-container as-grid__container");

    builder.OpenComponent<JsGridBase<BaseVoiceDataView>>(7);
    builder.AddAttribute(8, "GridId", "base-voices");
    builder.AddAttribute(9, "CssClass", "as-base-voices__grid");
    builder.AddAttribute(10, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
    // The captured reference is what lets the handlers above call into the grid after rendering.
    builder.AddComponentReferenceCapture(11, value => this.JsGrid = (JsGridBase<BaseVoiceDataView>)value);
    builder.CloseComponent();

    builder.CloseElement();
    builder.CloseElement();
    builder.CloseElement();

    builder.OpenComponent<BaseVoiceEditDialog>(12);
    builder.AddComponentReferenceCapture(13, value => this.EditDialog = (BaseVoiceEditDialog)value);
    builder.CloseComponent();
    }
  #endregion

  #region IDisposable

  public void Dispose()
    {
    // Unsubscribing stops the view model from calling back into this component after it has been
    // disposed.
    this.ViewModel.DataChanged -= HandleViewModelDataChanged;

    this.JsGrid?.Dispose();
    }
  #endregion
  }
