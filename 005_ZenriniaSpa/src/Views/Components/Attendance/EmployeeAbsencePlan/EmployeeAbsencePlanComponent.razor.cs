/*
 * Code-behind for an absence plan view. Year and month changes go to the injected view model, and
 * the page re-renders after each. Search and Excel export run inside
 * ApplicationStateFacade.RunWaitAndCatchAsync with the LoadingData operation type. Both take their
 * employee ids from the employees tree at the moment they run. After a render where the grid
 * reference exists, a default sort by employee name is applied once.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Model.Attendance.AbsencePlan;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Components.Attendance.Dialogs.AbsencesExport;
using Zenrinia.Spa.Views.Components.Companies;
using Zenrinia.Spa.Views.Components.Controls;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Buttons;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeAbsencePlan;

[Authorize]
public sealed partial class EmployeeAbsencePlanComponent : ComponentBase
{
  // ReSharper disable once InconsistentNaming
  private bool _gridConfigured;

  [Inject]
  private ApplicationStateFacadeService ApplicationStateFacade { get; set; }

  [Inject]
  private EmployeesAbsencePlanComponentViewModel ViewModel { get; set; }

  #region Callback parameters

  [Parameter]
  // ReSharper disable once InconsistentNaming
  public EventCallback<DialogClosedEventArgs> OnDialogClosedCallback { get; set; }

  #endregion

  #region Child components

  // ReSharper disable once InconsistentNaming
  private AbsencesExportDialog AbsencesExportDialog { get; set; }

  // ReSharper disable once InconsistentNaming
  private EmployeesTree EmployeesTree { get; set; }

  // ReSharper disable once InconsistentNaming
  private TelerikGrid<AbsencePlanRowModel> Grid { get; set; }

  #endregion

  #region Component lifecycle methods

  /// <inheritdoc />
  protected override void OnInitialized()
  {
    // Blazor calls this before OnInitializedAsync, so the synchronous Init always runs before
    // InitAsync.
    this.ViewModel.Init();
  }

  /// <inheritdoc />
  protected override async Task OnInitializedAsync()
  {
    await this.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, this.ViewModel.InitAsync);
  }

  /// <inheritdoc />
  protected override async Task OnAfterRenderAsync(bool firstRender)
  {
    await base.OnAfterRenderAsync(firstRender);

    // Grid is only assigned after a render. The flag keeps the default sort from being reapplied
    // on every later render.
    if (this._gridConfigured || this.Grid == null)
    {
      return;
    }

    this._gridConfigured = true;
    await this.SetGridDefaultSortAsync();
  }

  #endregion

  private void YearValueChanged(int value)
  {
    this.ViewModel.SetCurrentYear(value);
    // The re-render lets markup bound to the view model show the new year.
    this.StateHasChanged();
  }

  private void MonthValueChanged(int value)
  {
    this.ViewModel.SetCurrentMonth(value);
    this.StateHasChanged();
  }

  private Task SearchClicked()
  {
    return this.PerformSearchAsync();
  }

  private void ExportToExcelClicked()
  {
    // Before the dialog reference is set, the click does nothing. The callback receives the
    // confirmed flag and the chosen range.
    this.AbsencesExportDialog?.Show(this.AbsencesExportDialog_Closed);
  }

  private async Task AbsencesExportDialog_Closed(bool confirmed, AbsencesExportDialogModel model)
  {
    // A cancelled dialog ends here without exporting anything.
    if (!confirmed)
    {
      return;
    }

    await this.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
      {
        // Ids are read when the dialog closes, so the employees checked at that moment define the
        // export set.
        IEnumerable<long> idEmployees = this.GetIdEmployeesForSearch();
        await this.ViewModel.ExportToExcelFileAsync(model.YearFrom, model.YearTo, model.MonthFrom, model.MonthTo, idEmployees);
      }
    );
  }

  private async Task PerformSearchAsync()
  {
    await this.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, (() =>
    {
      IEnumerable<long> idEmployees = this.GetIdEmployeesForSearch();
      return this.ViewModel.PerformSearchAsync(idEmployees);
    }));
    // Called after the wrapped search completes so the grid shows the rows the view model now
    // holds.
    this.StateHasChanged();
  }

  private IEnumerable<long> GetIdEmployeesForSearch()
  {
    IEnumerable<long> idEmployees = this.EmployeesTree?.GetCheckedOrAllEmployeesIds();

    // If the tree is not yet rendered, the null-conditional yields null. This turns it into an
    // empty sequence, so the view model never gets null.
    return idEmployees ?? Enumerable.Empty<long>();
  }

  private async Task SetGridDefaultSortAsync()
  {
    GridState<AbsencePlanRowModel> gridState = new()
    {
      SortDescriptors = new List<Telerik.DataSource.SortDescriptor>
      {
        new()
        {
          // Only the member is set, and the direction stays at SortDescriptor's default.
          Member = nameof(AbsencePlanRowModel.EmployeeName)
        }
      }
    };

    await this.Grid.SetState(gridState);
  }
}
