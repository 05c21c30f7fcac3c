/*
 * Drives a dialog that edits the many-to-many links between employees and jobs from two sides:
 * picking an employee lists that employee's jobs, and picking a job lists its employees. Show
 * loads employees, open root jobs and the stored links, then copies the links into
 * _currentAssociations, the working list both panes read and write. Each edit or selection change
 * first writes the affected grid back into that list and then reloads the other pane, so both
 * views stay consistent. On confirm, the working list is compared with the stored links, and only
 * the added pairs and the ids of removed records are sent to the server.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Extensions;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.Model.JsInterop;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Jobs.Job;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Gallerio.Zenrinia.Model;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.EmployeesJobs;

/// <summary>
/// <para>
/// This code-behind is split in the following regions:
///     1. Event handlers
///     2. Functions
/// </para>
/// </summary>
public partial class EmployeesJobsEditDialog
{
    [Inject] private ICommonsJsInterop JsInterop { get; set; } = default!;
    [Inject] private IdProviderService IdProvider { get; set; } = default!;
    [Inject] private IAppCommonsService AppCommons { get; set; } = default!;
    [Inject] private JobsSharedStateService JobsState { get; set; } = default!;
    [Inject] private EmployeesSharedStateService EmployeesState { get; set; } = default!;
    [Inject] private IJobRpc JobRpc { get; set; } = default!;

    /// <summary>
    /// Id chosen in the employee picker; HandleAssignEmployeeButtonClicked consumes it and resets
    /// it to null.
    /// </summary>
    public long? IdSelectedEmployeeToAdd { get; set; } = default!;

    private AsSimpleGrid<LongValueLabel> EmployeesAssignedGrid { get; set; } = default!;

    public IEnumerable<AsSimpleColumn> EmployeesAssignedGridColumns = new AsSimpleColumn[]
    {
        new(string.Empty)
    };

    public long? IdSelectedJobToAdd { get; set; } = default!;

    private AsSimpleGrid<LongValueLabel> JobsAssignedGrid { get; set; } = default!;

    public IEnumerable<AsSimpleColumn> JobsAssignedGridColumns = new AsSimpleColumn[]
    {
        new(string.Empty)
    };

    /// <summary>
    /// Contents of the two assignment grids. They always belong to _selectedJob and
    /// _selectedEmployee, and the Save methods copy them into _currentAssociations.
    /// </summary>
    public IEnumerable<LongValueLabel> AssignedEmployees { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> AssignedJobs { get; set; } = Enumerable.Empty<LongValueLabel>();

    private IEnumerable<ContextMenuItemModel> FunctionsMenuItems { get; set; } = Enumerable.Empty<ContextMenuItemModel>();
    /// <summary>
    /// Only jobs at level 0 with no parent that are not closed; the jobs pane can show and assign
    /// nothing else.
    /// </summary>
    private IEnumerable<LongValueLabel> RootActiveJobs { get; set; } = Enumerable.Empty<LongValueLabel>();

    private AsSimpleColumn[] GridEmptyColumns { get; } = new AsSimpleColumn[]
    {
        new(string.Empty)
    };

    private bool IsVisible { get; set; } = false;

    private TelerikContextMenu<ContextMenuItemModel> FunctionsContextMenu { get; set; } = default!;
    /// <summary>
    /// Working copy of every employee-job pair while the dialog is open. It is cleared and refilled
    /// in PrepareDataAsync, and GetChangesToSave compares it with the stored links.
    /// </summary>
    private readonly List<Association> _currentAssociations = new();

    /// <summary>
    /// Links as loaded from the server, kept so GetChangesToSave can find the record ids to delete.
    /// </summary>
    private IEnumerable<EmployeeJob2> _employeesJobsOriginalAssociations = Enumerable.Empty<EmployeeJob2>();

    private IEnumerable<LongValueLabel> _allEmployees = Enumerable.Empty<LongValueLabel>();
    private IEnumerable<LongValueLabel> _activeEmployees = Enumerable.Empty<LongValueLabel>();

    private MenuType _showingMenu = MenuType.EmployeesMenu;
    private bool _showDismissedEmployees;

    /// <summary>
    /// Assigning the same value again does nothing.
    /// </summary>
    private bool ShowDismissedEmployees
    {
        get => _showDismissedEmployees;
        set
        {
            if (_showDismissedEmployees == value)
            {
                return;
            }

            _showDismissedEmployees = value;
        }
    }

    /// <summary>
    /// Reading this while dismissed employees are hidden can change the selection, which also saves
    /// the current jobs grid through the SelectedEmployee setter.
    /// </summary>
    private IEnumerable<LongValueLabel> VisibleEmployees
    {
        get
        {
            if (_showDismissedEmployees)
            {
                return _allEmployees;
            }

            // A dismissed employee may still be selected after the filter is switched off;
            // selection then moves to the first active employee, or to null when there is none.
            if (!_activeEmployees.Contains(SelectedEmployee))
            {
                SelectedEmployee = _activeEmployees.FirstOrDefault();
            }

            return _activeEmployees;
        }
    }

    private LongValueLabel? _selectedEmployee;

    /// <summary>
    /// Order matters here: the old employee's grid is written to _currentAssociations before the
    /// field changes, otherwise the edits would be saved under the new employee or lost when the
    /// grid is reloaded.
    /// </summary>
    private LongValueLabel? SelectedEmployee
    {
        get => _selectedEmployee;
        set
        {
            if (_selectedEmployee == value)
            {
                return;
            }

            SaveAssignedJobsForSelectedEmployee();
            _selectedEmployee = value;
            LoadAssignedJobsForSelectedEmployee();
        }
    }

    private LongValueLabel? _selectedJob;

    /// <summary>
    /// Works like SelectedEmployee: the old job's employees are saved before switching, and the new
    /// job's employees are loaded after.
    /// </summary>
    private LongValueLabel? SelectedJob
    {
        get => _selectedJob;
        set
        {
            if (_selectedJob == value)
            {
                return;
            }

            SaveAssignedEmployeesForSelectedJob();
            _selectedJob = value;
            LoadAssignedEmployeesForSelectedJob();
        }
    }

    #region 1. Event Handlers

    private void HandleEmployeesMenuButtonClicked()
    {
        _showingMenu = MenuType.EmployeesMenu;
        SetupFunctionMenuItems();
        // The menu opens at the button's lower-left corner, X and Y plus the button height, found
        // through JS interop.
        BoundingClientRect boundingClientRect = JsInterop.GetBoundingClientRect("as-employees-jobs-edit-dialog__employees-functions-button");
        this.FunctionsContextMenu.ShowAsync(boundingClientRect.X, boundingClientRect.Y + boundingClientRect.Height);
    }

    private void HandleJobsMenuButtonClicked()
    {
        _showingMenu = MenuType.JobsMenu;
        SetupFunctionMenuItems();
        BoundingClientRect boundingClientRect = JsInterop.GetBoundingClientRect("as-employees-jobs-edit-dialog__jobs-functions-button");
        this.FunctionsContextMenu.ShowAsync(boundingClientRect.X, boundingClientRect.Y + boundingClientRect.Height);
    }

    /// <summary>
    /// Every branch rewrites one grid, saves it for the current selection, then reloads the
    /// opposite grid, because the other pane's selected item may be affected by the change.
    /// </summary>
    private void HandleFunctionsContextMenuClicked(ContextMenuItemModel item)
    {
        switch ((FunctionsMenuItemType)item.CommandType)
        {
            case FunctionsMenuItemType.AssignAllEmployees:
                // Assign all uses every employee, dismissed ones included, not only the visible
                // list.
                AssignedEmployees = _allEmployees.ToArray();
                SaveAssignedEmployeesForSelectedJob();
                LoadAssignedJobsForSelectedEmployee();
                break;

            case FunctionsMenuItemType.AssignAllJobs:
                AssignedJobs = RootActiveJobs.ToArray();
                SaveAssignedJobsForSelectedEmployee();
                LoadAssignedEmployeesForSelectedJob();
                break;

            case FunctionsMenuItemType.RemoveAllEmployees:
                AssignedEmployees = Enumerable.Empty<LongValueLabel>();
                SaveAssignedEmployeesForSelectedJob();
                LoadAssignedJobsForSelectedEmployee();
                break;

            case FunctionsMenuItemType.RemoveAllJobs:
                AssignedJobs = Enumerable.Empty<LongValueLabel>();
                SaveAssignedJobsForSelectedEmployee();
                LoadAssignedEmployeesForSelectedJob();
                break;
        }

        // Needed so the grids show the rewritten lists after the menu command.
        StateHasChanged();
    }

    private void HandleDeleteEmployeeAssignedButtonClicked()
    {
        LongValueLabel? valueLabel = EmployeesAssignedGrid.SelectedItem;
        if (valueLabel == null)
        {
            return;
        }

        // The removal is saved right away, and the jobs pane is reloaded so it no longer shows
        // this job for the selected employee.
        EmployeesAssignedGrid.RemoveItem(valueLabel);
        SaveAssignedEmployeesForSelectedJob();
        LoadAssignedJobsForSelectedEmployee();
    }

    private void HandleAssignEmployeeButtonClicked()
    {
        if (!(IdSelectedEmployeeToAdd is { } idEmployee))
        {
            return;
        }
        // The picker is cleared before the duplicate check, so it resets even when the employee is
        // already assigned.
        this.IdSelectedEmployeeToAdd = null;

        if (EmployeesAssignedGrid.Items.Any(o => o.Value == idEmployee))
        {
            return;
        }

        // Single throws unless the id matches exactly one employee, so the picker must offer ids
        // from _allEmployees.
        var valueLabel = _allEmployees.Where(o => o.Value == idEmployee).Single();
        var valueLabels = AssignedEmployees.ToList();
        valueLabels.Add(valueLabel);

        // The new list is kept in label order; for example, adding "Bravo" to ["Alpha", "Charlie"]
        // gives ["Alpha", "Bravo", "Charlie"].
        this.AssignedEmployees = valueLabels.OrderBy(o => o.Label).ToArray();
        SaveAssignedEmployeesForSelectedJob();
        LoadAssignedJobsForSelectedEmployee();
    }

    private void HandleDeleteJobAssignedButtonClicked()
    {
        LongValueLabel? valueLabel = JobsAssignedGrid.SelectedItem;
        if (valueLabel == null)
        {
            return;
        }

        JobsAssignedGrid.RemoveItem(valueLabel);
        SaveAssignedJobsForSelectedEmployee();
        LoadAssignedEmployeesForSelectedJob();
    }

    /// <summary>
    /// Mirror of HandleAssignEmployeeButtonClicked for the jobs pane; the id must match exactly one
    /// job in RootActiveJobs, or Single throws.
    /// </summary>
    private void HandleAssignJobButtonClicked()
    {
        if (!(IdSelectedJobToAdd is { } idJob))
        {
            return;
        }
        this.IdSelectedJobToAdd = null;

        if (JobsAssignedGrid.Items.Any(o => o.Value == idJob))
        {
            return;
        }

        var valueLabel = RootActiveJobs.Where(o => o.Value == idJob).Single();
        var valueLabels = AssignedJobs.ToList();
        valueLabels.Add(valueLabel);

        this.AssignedJobs = valueLabels.OrderBy(o => o.Label).ToArray();
        SaveAssignedJobsForSelectedEmployee();
        LoadAssignedEmployeesForSelectedJob();
    }

    private async void ConfirmDialog()
    {
        // The save runs through the application state facade; a non-null result means the save did
        // not succeed, so the dialog stays open.
        if (await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.Processing,
                SaveChangesAsync) != null)
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    /// <summary>
    /// If nothing differs from the stored links, the dialog closes at once; otherwise the user must
    /// confirm before the edits are discarded.
    /// </summary>
    private void CancelDialog()
    {
        if (!GetChangesToSave().HasChanges)
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
    }

    #endregion

    #region 2. Functions

    /// <summary>
    /// Setup function menu-items depending on the targeted menu.
    /// </summary>
    private void SetupFunctionMenuItems()
    {
        // The list is built fresh on each opening, two items for the pane whose button was
        // clicked; with MenuType.None it stays empty.
        var menuItems = new List<ContextMenuItemModel>();

        if (_showingMenu == MenuType.EmployeesMenu)
        {
            var assignAll = new ContextMenuItemModel
            {
                CommandType = (int)FunctionsMenuItemType.AssignAllEmployees,
                Text = AppStrings.Commons_AssignAll
            };
            menuItems.Add(assignAll);

            var removeAll = new ContextMenuItemModel
            {
                CommandType = (int)FunctionsMenuItemType.RemoveAllEmployees,
                Text = AppStrings.Commons_RemoveAll
            };
            menuItems.Add(removeAll);
        }
        else if (_showingMenu == MenuType.JobsMenu)
        {
            var assignAll = new ContextMenuItemModel
            {
                CommandType = (int)FunctionsMenuItemType.AssignAllJobs,
                Text = AppStrings.Commons_AssignAll
            };
            menuItems.Add(assignAll);

            var removeAll = new ContextMenuItemModel
            {
                CommandType = (int)FunctionsMenuItemType.RemoveAllJobs,
                Text = AppStrings.Commons_RemoveAll
            };
            menuItems.Add(removeAll);
        }

        FunctionsMenuItems = menuItems.Where(o => o != null).Select(o => o).ToArray();
    }

    /// <summary>
    /// Save the current employees to the association-list of the <see cref="_selectedJob"/>. 
    /// </summary>
    private void SaveAssignedEmployeesForSelectedJob()
    {
        // Without a selected job, or with a job label that has no id, there is nothing to save.
        if (_selectedJob == null || _selectedJob.Value == null)
        {
            return;
        }

        var idJob = _selectedJob.Value.Value;
        // All links of this job are replaced by the grid contents, so a removed employee
        // disappears and an added one appears exactly once.
        _currentAssociations.RemoveAll(o => o.IdJob == idJob);
        IEnumerable<Association> associations = AssignedEmployees.Select(o => new Association(o.Value!.Value, idJob));

        _currentAssociations.AddRange(associations);
    }

    /// <summary>
    /// Load the current employees to the selection-list of the <see cref="_selectedJob"/>.
    /// </summary>
    private void LoadAssignedEmployeesForSelectedJob()
    {
        if (_selectedJob == null || _selectedJob.Value == null)
        {
            return;
        }

        var idJob = _selectedJob.Value.Value;
        var idEmployees = _currentAssociations.Where(o => o.IdJob == idJob).Select(o => o.IdEmployee).ToArray();
        // The list is rebuilt in _allEmployees order, not in the order the links were added.
        this.AssignedEmployees = _allEmployees.Where(o => idEmployees.Contains(o.Value.GetValueOrDefault())).ToArray();
    }

    /// <summary>
    /// Save the current jobs to the association-list of the <see cref="_selectedEmployee"/>. 
    /// </summary>
    private void SaveAssignedJobsForSelectedEmployee()
    {
        if (_selectedEmployee == null || _selectedEmployee.Value == null)
        {
            return;
        }

        var idEmployee = _selectedEmployee.Value.Value;
        // Every link for this employee is replaced with the grid contents. Links to jobs not
        // listed in RootActiveJobs are not in the grid, so they are kept.
        _currentAssociations.RemoveAll(o => o.IdEmployee == idEmployee && RootActiveJobs.Any(j => j.Value == o.IdJob));
        IEnumerable<Association> associations = AssignedJobs.Select(o => new Association(idEmployee, o.Value!.Value));

        _currentAssociations.AddRange(associations);
    }

    /// <summary>
    /// Load the current job to the selection-list of the <see cref="_selectedEmployee"/>.
    /// </summary>
    private void LoadAssignedJobsForSelectedEmployee()
    {
        if (_selectedEmployee == null || _selectedEmployee.Value == null)
        {
            return;
        }

        var idEmployee = _selectedEmployee.Value.Value;
        var idJobs = _currentAssociations.Where(o => o.IdEmployee == idEmployee).Select(o => o.IdJob).ToArray();
        // Only open root jobs are shown; links to other jobs stay in _currentAssociations
        // untouched, as the save step keeps them.
        this.AssignedJobs = RootActiveJobs.Where(o => idJobs.Contains(o.Value.GetValueOrDefault())).ToArray();
    }

    /// <summary>
    /// <para>
    /// Create a list of associations to save. Compare the current data and the original data and create only the changed associations and get the original associations to delete.
    /// </para>
    /// <para>
    /// That way we won't need a large rpc to delete all the associations of the employees and retype everything.
    /// </para>
    /// </summary>
    private ChangesDetected GetChangesToSave()
    {
        // ToDictionary throws on a repeated key, so each employee-job pair must occur only once in
        // the stored links and in the working list.
        var oldAssociationsDictionary = _employeesJobsOriginalAssociations
            .Select(o => new Association(o.IdEmployee, o.IdJob, o))
            .ToDictionary(o => o.Key);
        // Example: stored links 1-10 (record 100) and 2-10 (record 101), working list 1-10 and
        // 3-10; this yields 3-10 to create, and the next step yields record 101 to delete.
        var createAssociation = _currentAssociations.Where(o => !oldAssociationsDictionary.ContainsKey(o.Key)).ToArray();

        var newAssociationsDictionary = _currentAssociations.ToDictionary(o => o.Key);
        // Only stored links carry a Source, so deletions can be sent by record id.
        var deleteAssociation = oldAssociationsDictionary
            .Where(o => !newAssociationsDictionary.ContainsKey(o.Key))
            .Select(o => o.Value.Source!)
            .ToArray();

        return new ChangesDetected
        {
            EmployeesJobsToCreate = createAssociation.Select(o => new EmployeeJob2
            {
                IdEmployee = o.IdEmployee, IdJob = o.IdJob
            }).ToArray(),
            IdEmployeesJobsToDelete = deleteAssociation.Select(o => o.Id).ToArray()
        };
    }

    /// <summary>
    /// Save the changes of the employees-jobs associations.
    /// </summary>
    private async Task SaveChangesAsync()
    {
        // Without changes, no server call is made.
        ChangesDetected changesToSave = GetChangesToSave();
        if (!changesToSave.HasChanges)
        {
            return;
        }

        // Deletions and creations go in one call for the current company.
        await JobRpc.SaveEmployeesJobsAssociationsAsync(AppCommons.AppContext.IdCompany, changesToSave.IdEmployeesJobsToDelete, changesToSave.EmployeesJobsToCreate);
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        // The result is not used here; closing only hides the dialog.
        Hide();
    }

    /// <summary>
    /// Hide the dialog
    /// </summary>
    private void Hide()
    {
        this.IsVisible = false;
        StateHasChanged();
    }
    private async Task PrepareDataAsync()
    {
        var employees = await EmployeesState.GetEntitiesAsync();
        _allEmployees = employees.ToValueLabels();
        // Active status is checked for today, and each label's Tag must hold the Employee2 it was
        // built from.
        _activeEmployees = _allEmployees.Where(o => ((Employee2)o.Tag!).IsCurrentlyActiveInDate(UtilDateTime.Today)).ToArray();

        var jobs = await JobsState.GetEntitiesAsync();
        this.RootActiveJobs = jobs
            .Where(o => o.Level == 0 && o.IdParent == null && o.Closed == false)
            .ToValueLabels();

        _employeesJobsOriginalAssociations = await JobRpc.GetEmployeesJobsAssociationsAsync(AppCommons.AppContext.IdCompany);

        // The fields are reset directly instead of through the properties, so the setters do not
        // save the previous session's grids into the fresh working list.
        _currentAssociations.Clear();
        _selectedJob = null;
        _selectedEmployee = null;
        AssignedEmployees = Enumerable.Empty<LongValueLabel>();
        AssignedJobs = Enumerable.Empty<LongValueLabel>();
        // The working copies carry no Source; only the stored list is used to find record ids.
        _currentAssociations.AddRange(_employeesJobsOriginalAssociations.Select(o => new Association(o.IdEmployee, o.IdJob)).ToArray());

        if (RootActiveJobs.Any())
        {
            // Setting the property (not the field) loads the first job's employees; with no
            // previous job the save step returns at once.
            SelectedJob = RootActiveJobs.First();
        }

        if (_activeEmployees.Any())
        {
            // The first active employee is selected, even when dismissed employees would be
            // visible.
            SelectedEmployee = _activeEmployees.First();
        }
    }

    /// <summary>
    /// Show the window
    /// </summary>
    public async void Show()
    {
        // Data is loaded before the dialog becomes visible, so it never shows stale grids from an
        // earlier opening.
        await PrepareDataAsync();
        IsVisible = true;

        StateHasChanged();
    }

    #endregion

    private enum MenuType
    {
        None,
        EmployeesMenu,
        JobsMenu
    }

    /// <summary>
    /// Values are stored as int in ContextMenuItemModel.CommandType and cast back in
    /// HandleFunctionsContextMenuClicked.
    /// </summary>
    private enum FunctionsMenuItemType
    {
        None,
        AssignAllEmployees,
        AssignAllJobs,
        RemoveAllEmployees,
        RemoveAllJobs
    }

    /// <summary>
    /// One employee-job pair. The Key joins both ids with a dash, so employee 5 and job 12 give
    /// "5-12".
    /// </summary>
    private class Association
    {
        public Association(long idEmployee, long idJob, EmployeeJob2? source = null)
        {
            Source = source;
            IdEmployee = idEmployee;
            IdJob = idJob;
            Key = $"{idEmployee}-{idJob}";
        }

        /// <summary>
        /// Set only for links loaded from the server; it gives the record id used for deletion.
        /// </summary>
        public EmployeeJob2? Source { get; init; }
        public long IdEmployee { get; init; }
        public long IdJob { get; init; }
        public string Key { get; init; }
    }

    private class ChangesDetected
    {
        /// <summary>
        /// True when at least one link must be deleted or created; it decides both whether a save
        /// call is made and whether cancel asks for confirmation.
        /// </summary>
        public bool HasChanges => IdEmployeesJobsToDelete.Any() || EmployeesJobsToCreate.Any();
        public IEnumerable<long> IdEmployeesJobsToDelete { get; set; } = Enumerable.Empty<long>();
        public IEnumerable<EmployeeJob2> EmployeesJobsToCreate { get; set; } = Enumerable.Empty<EmployeeJob2>();
    }
}
