/*
 * Backs a weekly grid of one employee's job time, with one row per job and seven day cells for
 * minutes, overtime and notes. Selecting an employee loads their assigned and in-use jobs with
 * labels, and then loads the week's attendance results and job entries into `_data`. Edits stay
 * local. Removed entry ids are queued in `_idJobEntriesToDelete`, and `SaveAsync` sends the
 * entries and the deletions together before reloading the week. The employee's jobs locking date
 * decides whether rows can be added, deleted or re-pointed. Jobs must be loaded before entries,
 * because row ordering and the selectable list look up `_jobLabels`.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Rpc.Attendance.Data;
using Zenrinia.Spa.Rpc.Jobs.Data;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Model.JobsAndExpenses.JobEntriesWeeklyEditor;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.CurrentResult;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.Rpc.Jobs.Job;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.JobsAndExpenses;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.JobEntries;
internal class JobEntriesWeeklyEditorViewModel : BaseViewModel 
{
    private readonly IAppCommonsService _commons;
    private readonly EmployeesSharedStateService _employeesState;
    private readonly EmployeeJobsStateService _employeeJobsState;
    private readonly BaseVoicesSharedStateService _baseVoicesState;
    private readonly CompanyJobsConfigurationSharedStateService _companyJobsConfigurationState;
    private readonly ICurrentResultRpc _currentResultRpc;
    private readonly IJobRpc _jobRpc;
    private readonly IEmployeeRpc _employeeRpc;
    private readonly IJobNamingService _jobNamingService;

    private JobEntriesWeeklyEditorData _data;
    /// <summary>
    /// Snapshot of the rows taken by `CommitChanges` after each load. `HasChanges` compares the
    /// live rows against it by position.
    /// </summary>
    private readonly List<JobEntriesWeeklyRowModel> _rowsCopy = new();
    private Dictionary<long, Job2> _employeeAssignedJobsById = new();
    private Dictionary<long, Job2> _employeeOtherJobsInUseById = new();
    /// <summary>
    /// Per-day attendance totals in minutes, indexed 0 to 6 from `WeekFirstDayDate`. They are
    /// filled by `PopulateAttendanceResultsAsync` and are empty until a week has loaded for an
    /// employee.
    /// </summary>
    private readonly List<int> _attendanceDayTime = new();
    private readonly List<int> _attendanceDayOvertime = new();
    private List<long> _idAdditionalVoicesToShowAsTime = new();
    private List<long> _idAdditionalVoicesToShowAsOvertime = new();
    /// <summary>
    /// Ids of stored entries to remove on the next save. Any week reload clears this list, which
    /// drops deletions queued before a week change.
    /// </summary>
    private readonly List<long> _idJobEntriesToDelete = new();
    private Dictionary<long, string> _jobLabels = new();

    public JobEntriesWeeklyEditorViewModel(IAppCommonsService commons,
        BaseVoicesSharedStateService baseVoicesState, 
        CompanyJobsConfigurationSharedStateService companyJobsConfigurationState,
        EmployeeJobsStateService employeeJobsState, 
        EmployeesSharedStateService employeesState,
        ICurrentResultRpc currentResultRpc,
        IJobRpc jobRpc,
        IEmployeeRpc employeeRpc,
        IJobNamingService jobNamingService) 
    {   
        _commons = commons;
        _baseVoicesState = baseVoicesState;
        _companyJobsConfigurationState = companyJobsConfigurationState;
        _employeesState = employeesState;
        _employeeJobsState = employeeJobsState;
        _currentResultRpc = currentResultRpc;
        _jobRpc = jobRpc;
        _employeeRpc = employeeRpc;
        _jobNamingService = jobNamingService;
    }

    public IJobEntriesWeeklyEditorData Data => _data;

    public Employee2? CurrentEmployee { get; set; }

    public DateTime? EmployeeJobsLockingDate => CurrentEmployee?.JobsLockingDate;

    protected override void OnInit()
    {
        _data = new JobEntriesWeeklyEditorData();
    }

    protected override void OnDispose()
    {
        base.OnDispose();

        // Pairs with the subscription made at the end of `OnInitAsync`, so configuration changes
        // stop triggering reloads.
        _companyJobsConfigurationState.Unsubscribe(HandleCompanyJobsConfigurationStateChanged);
    }

    protected override async Task OnInitAsync()
    {
        await base.OnInitAsync();

        // The locking date is copied first and the jobs are loaded next. Subscribing comes last,
        // so a configuration change cannot trigger a reload before the initial one has run.
        _data.JobsLockingDate = EmployeeJobsLockingDate;
        await LoadEmployeesJobsAsync();
        await LoadCompanyJobsConfigurationAsync();

        _companyJobsConfigurationState.Subscribe(HandleCompanyJobsConfigurationStateChanged);
    }

    private Task HandleCompanyJobsConfigurationStateChanged(StateChangedEventArgs a)
    {
        return LoadCompanyJobsConfigurationAsync();
    }

    public async Task UpdateCurrentEmployeeJobsLockingDateAsync(DateTime date)
    {
        // The server call comes first, so if it throws, the employee and `_data` keep the old
        // date. `CurrentEmployee` must be set before calling this.
        await _employeeRpc.SetEmployeeJobsLockingDateAsync(CurrentEmployee!.Id, date);

        CurrentEmployee.JobsLockingDate = date;
        _data.JobsLockingDate = date;
    }

    public string GetJobLabel(long idJob)
    {
        // Returns "Error" when no selectable job matches. `SingleOrDefault` throws if two items
        // share the id.
        return Data.Jobs.Where(o => o.ValueAsLong == idJob).Select(o => o.Label).SingleOrDefault() ?? "Error";
    }

    public void DeleteSelectedRow()
    {
        if (_data.SelectedRowIndex < 0)
        {
            _commons.ApplicationStateFacade.ShowToast(AppStrings.Alert_SelectARow, ToastMessageType.Information);
            return;
        }

        if (!CanDeleteRow(_data.SelectedRowIndex))
        {
            _commons.ApplicationStateFacade.ShowToast(AppStrings.JobEntriesWeeklyEditorPage_CannotDeleteEntrieInLockedPeriod, ToastMessageType.Information);
            return;
        }

        var dataRow = _data.DataRows[_data.SelectedRowIndex];
        // Only cells that already exist in storage have an id. Those ids are queued so the next
        // save removes them; unsaved cells just vanish with the row.
        foreach(var jobEntry in dataRow.JobEntriesDaysData)
        {
            if (jobEntry.IdJobEntry != null)
            {
                _idJobEntriesToDelete.Add(jobEntry.IdJobEntry.Value);
            }
        }

        _data.DataRows.Remove(dataRow);
        _data.SelectedRowIndex = -1;
    }

    public void AddRow()
    {
        if (!CanAddRow())
        {
            _commons.ApplicationStateFacade.ShowToast(AppStrings.JobEntriesWeeklyEditorPage_WeekLockedCannotAddRow, ToastMessageType.Information);
            return;
        }

        _data.DataRows.Add(new JobEntriesWeeklyRowModel());
        _data.SelectedRowIndex = _data.DataRows.Count - 1;
    }

    /// <summary>
    /// Checks only `WeekFirstDayDate`, not each day of the week.
    /// </summary>
    public bool IsAnyDayInWeekLocked()
    {
        return IsJobDayLocked(_data.WeekFirstDayDate);
    }

    public bool CanAddRow()
    {
        if (!_data.JobsLockingDate.HasValue)
        {
            return true;
        }

        // Adding is allowed only while the last day of the week is unlocked, so a new row always
        // has at least one editable day.
        var endOfWeek = _data.WeekFirstDayDate.GetEndOfWeek();
        return !IsJobDayLocked(endOfWeek);
    }

    public bool CanDeleteRow(int rowIndex)
    {
        if (!_data.JobsLockingDate.HasValue || !IsJobDayLocked(_data.WeekFirstDayDate))
        {
            return true;
        }

        // The counter starts at -1 and is incremented before use, so the first cell maps to day 0.
        // The cells are assumed to be in day order.
        var dataRow = _data.DataRows[rowIndex];
        int day = -1;
        foreach (var jobEntry in dataRow.JobEntriesDaysData)
        {
            day++;
            var date = _data.WeekFirstDayDate.AddDays(day);
            if (IsJobDayLocked(date))
            {
                // Cannot delete the row if there is at least one entry for this job in a locked day of the week.
                if (jobEntry.Minutes > 0 || !string.IsNullOrWhiteSpace(jobEntry.Notes) || jobEntry.OvertimeMinutes > 0)
                {
                    return false;
                }
            }
        }
        return true;
    }

    public bool CanEditRowJob(int rowIndex)
    {
        // This reads the locking date from `CurrentEmployee` rather than from `_data`.
        if (!EmployeeJobsLockingDate.HasValue || !IsJobDayLocked(_data.WeekFirstDayDate))
        {
            return true;
        }

        var dataRow = _data.DataRows[rowIndex];
        foreach (var jobEntry in dataRow.JobEntriesDaysData)
        {
            // Lifted comparison: a null `IdJobEntry` compares false, so only rows holding a stored
            // entry block changing the job once the week is locked.
            if (jobEntry.IdJobEntry > 0)
            {
                return false;
            }
        }
        return true;
    }

    public bool IsJobDayLocked(DateTime dayDate)
    {
        if (_data.JobsLockingDate == null)
        {
            return false;
        }

        return EmployeeBase.IsJobDayLocked(dayDate, _data.JobsLockingDate.Value);
    }

    public async Task MoveToNextWeekAsync()
    {
        HasChanges();
        _data.WeekFirstDayDate = _data.WeekFirstDayDate.AddDays(7);
        await LoadJobEntriesAndAttendanceResultsAsync();
    }

    public async Task MoveToPreviousWeekAsync()
    {
        _data.WeekFirstDayDate = _data.WeekFirstDayDate.AddDays(-7);
        await LoadJobEntriesAndAttendanceResultsAsync();
    }

    public async Task MoveToWeekWithDateAsync(DateTime date)
    {
        // Steps back to the Monday on or before the date, keeping its time of day. For example, a
        // Thursday goes back three days and a Sunday goes back six.
        while (date.DayOfWeek != DayOfWeek.Monday)
        {
            date = date.AddDays(-1);
        }
        _data.WeekFirstDayDate = date;
        await LoadJobEntriesAndAttendanceResultsAsync();
    }

    public async Task SetCurrentEmployeeAsync(long? idEmployee)
    {
        if (idEmployee == null)
        {
            CurrentEmployee = null;
        }
        else
        {
            // When the id is null, the employee is cleared, and the loads below leave the grid
            // empty.
            CurrentEmployee = await _employeesState.GetEntityAsync(idEmployee.Value, false);
        }
        await LoadEmployeesJobsAsync();
        await LoadJobEntriesAndAttendanceResultsAsync();
    }

    public async Task RefreshDataAsync()
    {
        await LoadJobEntriesAndAttendanceResultsAsync();
    }

    public async Task LoadEmployeesJobsAsync()
    {
        if (CurrentEmployee == null)
        {
            return;
        }

        // Resets the locking date from the newly selected employee, so lock checks follow the
        // employee rather than the previous one.
        _data.JobsLockingDate = CurrentEmployee.JobsLockingDate;

        var idEmployee = CurrentEmployee.Id;
        await _employeeJobsState.LoadEmployeeJobsAsync(idEmployee);

        // A missing or null jobs list falls back to an empty dictionary, so later lookups and
        // label building never see null.
        if (_employeeJobsState.State.EmployeesJobs.TryGetJobsAssigned(idEmployee, out var assignedJobs) && assignedJobs != null)
        {
            _employeeAssignedJobsById = assignedJobs.ToDictionary(o => o.Id);
        }
        else
        {
            _employeeAssignedJobsById = new();
        }

        if (_employeeJobsState.State.EmployeesJobs.TryGetJobsInUse(idEmployee, out var otherJobsInUse) && otherJobsInUse != null)
        {
            _employeeOtherJobsInUseById = otherJobsInUse.ToDictionary(o => o.Id);
        }
        else
        {
            _employeeOtherJobsInUseById = new();
        }

        await BuildJobsLabelsAsync();
    }

    private async Task BuildJobsLabelsAsync()
    {
        // Labels are built from both dictionaries, so every job listed in either one can later be
        // looked up in `_jobLabels`.
        var jobsForLabels = _employeeAssignedJobsById.Values.ToList();
        jobsForLabels.AddRange(_employeeOtherJobsInUseById.Values);

        _jobLabels = await _jobNamingService.BuildJobNamesAsync(jobsForLabels);
    }

    public void UpdateCurrentEmployeeSelectableJobs()
    {
        List<ValueLabelItem> values = new();

        // Only levels 0 and 1 are handled. Level 0 jobs are parents, and level 1 jobs are shown
        // under the parent whose id matches their `IdParent`.
        var assignedJobsWithoutParent = _employeeAssignedJobsById.Values.Where(o => o.Level == 0).ToArray();
        var otherJobsInUseWithoutParent = _employeeOtherJobsInUseById.Values.Where(o => o.Level == 0).ToArray();

        var assignedJobsWithParent = _employeeAssignedJobsById.Values.Where(o => o.Level == 1).ToList();
        assignedJobsWithParent.AddRange(_employeeOtherJobsInUseById.Values.Where(o => o.Level == 1));

        List<Job2> selectableJobsWithoutParent = assignedJobsWithoutParent.ToList();
        var idJobsInUse = _data.DataRows.Select(o => o.IdJob).ToArray();

        // Top-level jobs from the in-use set become selectable only when a current row already
        // uses them. Assigned top-level jobs are always offered.
        selectableJobsWithoutParent.AddRange(otherJobsInUseWithoutParent.Where(o => idJobsInUse.Contains(o.Id)));

        // Parents are sorted by label, and each is followed by its own children, also sorted by
        // label. For example, assigned A (id 1) with child A1 (`IdParent` 1), plus an in-use B
        // that no row uses, gives [A, A1]. Children whose parent is not listed are dropped.
        var jobsWithoutParent = selectableJobsWithoutParent.Select(job => new ValueLabelItem(job.Id, _jobLabels[job.Id], job))
            .ToArray().OrderBy(o => o.Label).ToArray();

        for (int i = 0; i < jobsWithoutParent.Length; i++)
        {
            var job = jobsWithoutParent[i];
            values.Add(job);

            var children = assignedJobsWithParent.Where(o => o.IdParent == job.ValueAsLong)
                .Select(o => new ValueLabelItem(o.Id, _jobLabels[o.Id]))
            .ToArray().OrderBy(o => o.Label).ToArray();
            values.AddRange(children);
        }

        _data.Jobs = values;
    }

    private void CheckAttendanceAndJobTimesCorrespondence()
    {
        // Assumes all seven attendance totals are filled, which holds after a load for a non-null
        // employee. Only the first day that exceeds attendance raises a warning.
        for (int i = 0; i < 7; i++)
        {
            var attendanceTimeInMinutes = _attendanceDayTime[i];
            var attendanceOvertimeInMinutes = _attendanceDayOvertime[i];
            var jobTimeInMinutes = 0;
            var jobOvertimeInMinutes = 0;

            foreach (var row in _data.DataRows)
            {
                var jobEntryInDay = row.GetJobEntriesDayData(i);
                if (jobEntryInDay != null)
                {
                    jobTimeInMinutes += jobEntryInDay.Minutes;
                    jobOvertimeInMinutes += jobEntryInDay.OvertimeMinutes;
                }
            }

            // Time and overtime are checked separately. With attendance of 480 minutes and job
            // rows of 300 and 200 on the same day, the 500 minutes of job time exceed 480 and
            // trigger the warning.
            if (jobTimeInMinutes > attendanceTimeInMinutes ||
                jobOvertimeInMinutes > attendanceOvertimeInMinutes)
            {
                _commons.ApplicationStateFacade.ShowToastWarning(AppStrings.JobEntriesWeeklyEditorPage_JobTimesGreaterThanAttendanceTimes);
                return;
            }
        }
    }

    public async Task LoadJobEntriesAndAttendanceResultsAsync()
    {
        // Pending deletions and rows are cleared before the employee check, so with no employee
        // the grid and queue end up empty.
        _idJobEntriesToDelete.Clear();
        _data.DataRows.Clear();
        _data.SelectedRowIndex = -1;
        var fromDate = _data.WeekFirstDayDate;
        var toDate = _data.WeekFirstDayDate.AddDays(6);

        if (CurrentEmployee == null)
        {
            return;
        }
        var result = await _currentResultRpc.GetEmployeeCurrentResultsAsync(CurrentEmployee.Id, fromDate, toDate);
        await PopulateAttendanceResultsAsync(result.ResultsByDate);

        var args = new GetJobEntriesInfoArgs
        {
            IdCompany = _commons.AppContext.IdCompany,
            IdEmployees = new[] { CurrentEmployee.Id },
            FromDate = fromDate,
            ToDate = toDate,
            WithGeneratedValue = false,
            IncludeClosedJobs = true,
        };
        var jobData = await _jobRpc.GetJobEntriesInfoAsync(args);

        // Rows are ordered by job label. This throws if an entry's job is neither assigned to the
        // employee nor in use, because that job has no label.
        var jobsInEntries = jobData.GroupBy(o => o.IdJob)
            .OrderBy(o => _jobLabels[o.Key]).ToArray();
        
        foreach (var job in jobsInEntries)
        {
            var dataRow = new JobEntriesWeeklyRowModel { IdJob = job.Key };

            for (int i = 0; i < 7; i++)
            {
                var currentDate = _data.WeekFirstDayDate.AddDays(i);
                // Matches on exact `DateTime` equality, so entry dates must carry the same time
                // part as `WeekFirstDayDate`.
                var jobEntriesAssignedToDay = job.Where(o => o.EntryDate == currentDate)
                    .OrderBy(o => o.Id).ToList();

                if (jobEntriesAssignedToDay.Count > 0)
                {
                    // With several entries for one job on one day, the highest id is kept in the
                    // cell and the others are queued for deletion on the next save. For example,
                    // ids 5, 9 and 7 keep 9 and queue 5 and 7.
                    var jobEntry = jobEntriesAssignedToDay.Last();
                    jobEntriesAssignedToDay.Remove(jobEntry);

                    // If there are more than one job entry in a day, then the rest are deleted.
                    if (jobEntriesAssignedToDay.Count > 0)
                    {
                        _idJobEntriesToDelete.AddRange(jobEntriesAssignedToDay.Select(o => o.Id));
                    }

                    var jobEntriesDayData = dataRow.GetJobEntriesDayData(i);
                    jobEntriesDayData.IdJobEntry = jobEntry.Id;
                    jobEntriesDayData.Minutes = jobEntry.Minutes;
                    jobEntriesDayData.OvertimeMinutes = jobEntry.OvertimeMinutes;
                    jobEntriesDayData.Notes = jobEntry.Notes;
                }
            }
            _data.DataRows.Add(dataRow);
        }

        // The selectable list is rebuilt after the rows exist, because in-use jobs are offered
        // only when a row uses them. The snapshot is taken last, so `HasChanges` starts false.
        UpdateCurrentEmployeeSelectableJobs();
        CommitChanges();
        await Task.CompletedTask;
    }

    public async Task SaveAsync()
    {
        /* Validation */
        if (!ValidateRows())
        {
            return;
        }

        var idEmployee = CurrentEmployee!.Id;
        var rows = _data.DataRows;

        var weekFirstDayDate = _data.WeekFirstDayDate;
        List<JobEntry2> jobEntries = new();

        foreach (var row in rows)
        {
            for (int i = 0; i < 7; i++)
            {
                var currentDate = weekFirstDayDate.AddDays(i);
                var data = row.GetJobEntriesDayData(i);
                var jobEntry = new JobEntry2
                {
                    Id = data.IdJobEntry.GetValueOrDefault(),
                    IdJob = row.IdJob,
                    EntryDate = currentDate,
                    IdEmployee = idEmployee,
                    Minutes = data.Minutes,
                    OvertimeMinutes = data.OvertimeMinutes,
                    Notes = data.Notes ?? string.Empty,
                };

                jobEntry.Minutes = data.Minutes;
                jobEntry.OvertimeMinutes = data.OvertimeMinutes;
                jobEntry.Notes = data.Notes;
                // Cells with no id and no content are skipped. A stored entry whose values were
                // cleared is still sent, with zeros, rather than deleted.
                if (jobEntry.Id > 0 || jobEntry.Minutes > 0 || jobEntry.OvertimeMinutes > 0 || !string.IsNullOrWhiteSpace(jobEntry.Notes))
                {
                    jobEntries.Add(jobEntry);
                }
            }
        }

        await _jobRpc.SaveJobEntriesAsync(idEmployee, jobEntries, _idJobEntriesToDelete);
        _idJobEntriesToDelete.Clear();

        // Reloading replaces ids and the snapshot with the server's state. The attendance check
        // runs after saving, so it only warns and does not stop the save.
        await LoadJobEntriesAndAttendanceResultsAsync();
        CheckAttendanceAndJobTimesCorrespondence();
    }

    public int GetAttendanceTimeForDayIndex(int dayIndex)
    {
        // Returns 0 while the week's totals are not loaded. A negative index still throws.
        if (dayIndex < _attendanceDayTime.Count)
        {
            return _attendanceDayTime[dayIndex];
        }
        return 0;
    }

    public int GetAttendanceOvertimeForDayIndex(int dayIndex)
    {
        if (dayIndex < _attendanceDayOvertime.Count)
        {
            return _attendanceDayOvertime[dayIndex];
        }
        return 0;
    }

    public bool HasChanges()
    {
        if (_data.DataRows.Count != _rowsCopy.Count)
        {
            return true;
        }

        for (int i = 0; i < _data.DataRows.Count; i++)
        {
            var o = _data.DataRows[i];
            var other = _rowsCopy[i];

            // Relies on `JobEntriesWeeklyRowModel.Equals`. Because rows are compared by position,
            // reordering also counts as a change.
            if (!o.Equals(other))
            {
                return true;
            }
        }
        return false;
    }

    public bool ValidateRows()
    {
        // A row that has no job selected cannot be saved.
        if (_data.DataRows.Any(o => o.IdJob == 0))
        {
            _commons.ApplicationStateFacade.ShowToast(AppStrings.JobEntriesWeeklyEditorPage_MissingJobInRows, ToastMessageType.Warning);
            return false;
        }

        // Each day cell maps to one entry per job and day, so two rows for the same job would
        // collide on save.
        if (_data.DataRows.GroupBy(o => o.IdJob).Any(o => o.Count() > 1))
        {
            _commons.ApplicationStateFacade.ShowToast(AppStrings.JobEntriesWeeklyEditorPage_NoMoreThanOneRowPerJob, ToastMessageType.Warning);
            return false;
        }

        return true;
    }

    private async Task LoadCompanyJobsConfigurationAsync()
    {
        // At most one configuration is expected, and `SingleOrDefault` throws on more. When none
        // exists, the previous voice lists are kept.
        var jobConfig = (await _companyJobsConfigurationState.GetEntitiesAsync()).SingleOrDefault();

        if (jobConfig == null)
        {
            return;
        }
        // These lists feed `PopulateAttendanceResultsAsync`. A configuration change is applied to
        // the totals only at the next week load.
        _idAdditionalVoicesToShowAsTime = jobConfig.GetIdAdditionalVoicesToShowAsTime();
        _idAdditionalVoicesToShowAsOvertime = jobConfig.GetIdAdditionalVoicesToShowAsOvertime();
    }

    private void CommitChanges()
    {
        _rowsCopy.Clear();
        _rowsCopy.AddRange(_data.DataRows.Select(o => o.Clone()));
    }

    private async Task PopulateAttendanceResultsAsync(Dictionary<DateTime, IEnumerable<CurrentResult2>> resultsByDate)
    {
        _attendanceDayOvertime.Clear();
        _attendanceDayTime.Clear();

        // Results whose voice is not in this dictionary are ignored in the totals.
        var voicesById = (await _baseVoicesState.GetEntitiesAsync()).ToDictionary(o => o.Id);

        for (int i = 0; i < 7; i++)
        {
            var date = _data.WeekFirstDayDate.AddDays(i);
            if (!resultsByDate.TryGetValue(date, out var results))
            {
                results = Array.Empty<CurrentResult2>();
            }

            decimal timeInMinutes = 0;
            decimal overtimeInMinutes = 0;

            foreach (var result in results)
            {
                if (voicesById.TryGetValue(result.IdVoice, out var voice))
                {
                    // The time branch is tested first, so a voice that appears in both additional
                    // lists counts as time only.
                    if (voice.VoiceType == BaseVoiceType2.Presence || _idAdditionalVoicesToShowAsTime.Contains(voice.Id))
                    {
                        timeInMinutes += result.ResultValue;
                    }
                    else if (voice.VoiceType == BaseVoiceType2.Overtime || _idAdditionalVoicesToShowAsOvertime.Contains(voice.Id))
                    {
                        overtimeInMinutes += result.ResultValue;
                    }
                }
            }

            // Decimal sums are truncated to whole minutes. For example, presence of 240 plus an
            // additional time voice of 30.5 gives 270.5, which is stored as 270.
            _attendanceDayTime.Add((int)timeInMinutes);
            _attendanceDayOvertime.Add((int)overtimeInMinutes);
        }
    }
}
