/*
 * Backs an editor grid for one employee's expense entries over a single month. It builds the year
 * and month pickers, keeps a filtered and sorted list of the employees the user can access, and
 * loads, validates and saves the selected employee's entries through the expense-entry RPC.
 * Changing the year, month or employee updates the state, refreshes the employee list when the
 * period changed, and then reloads the entries. Reloading discards pending edits and deletions and
 * takes a fresh snapshot for HasChanges. Edits stay in memory, with deleted ids queued, until
 * SaveAsync sends inserts, updates and deletions together and reloads. A per-employee locking date
 * limits which days can be added, edited or deleted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.Rpc.Jobs.Data;
using Zenrinia.Spa.Rpc.Jobs.ExpenseEntry;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseEntries;

public class ExpenseEntriesEditorViewModel : BaseViewModel
{
    /// <summary>
    /// Filter and sort settings from the last UpdateEmployeesListAsync call, kept so that later
    /// period changes rebuild the employee list the same way.
    /// </summary>
    private bool _showOnlyEmployeesWithExpenseEntriesInPeriod;
    private bool _sortEmployeesByQualification;
    private readonly IAppCommonsService _appCommons;
    private readonly CompaniesSharedStateService _companiesState;
    private readonly CustomersSharedStateService _customersState;
    private readonly ExpenseCausalsSharedStateService _expenseCausalsState;
    private readonly IEmployeeRpc _employeeRpc;
    private readonly IExpenseEntryRpc _expenseEntryRpc;
    private readonly QualificationsSharedStateService _qualificationsState;
    /// <summary>
    /// Translated labels for every approval state, used both for the state picker items and for the
    /// per-row label lookup.
    /// </summary>
    private readonly Dictionary<ExpenseApprovalState2, string> _expenseApprovalStates = UtilAppLocalization.GetEnumTranslations<ExpenseApprovalState2>();
    private ExpenseEntriesEditorData _data = new();
    /// <summary>
    /// Snapshot of the rows as last loaded, refreshed by CommitChanges; HasChanges compares the
    /// live rows against it.
    /// </summary>
    private readonly List<ExpenseEntry2> _rowsCopy = new();
    /// <summary>
    /// Supplies ids for rows created in the grid. SaveAsync resets any negative id to 0 before
    /// sending, and ids of 0 or below are handled as rows not yet saved.
    /// </summary>
    private readonly FakeIdProvider _fakeIdProvider = new();
    /// <summary>
    /// Every accessible employee, with the qualification name as Description, before the period
    /// filter; EmployeesItems is rebuilt from this list.
    /// </summary>
    private List<ValueLabelItem> _allEmployeesItems = new();
    private long[] _idEmployeesWithExpenseEntriesInPeriod = Array.Empty<long>();
    /// <summary>
    /// Ids removed in the grid and waiting for the next SaveAsync; cleared on every reload, so a
    /// period or employee change drops them.
    /// </summary>
    private readonly List<long> _idExpenseEntriesToDelete = new();

    public ExpenseEntriesEditorViewModel(
        IAppCommonsService appCommons,
        CompaniesSharedStateService companiesState,
        QualificationsSharedStateService qualificationsState,
        ExpenseCausalsSharedStateService expenseCausalsState,
        CustomersSharedStateService customersState,
        IExpenseEntryRpc expenseEntryRpc,
        IEmployeeRpc employeeRpc)
    {
        this._appCommons = appCommons;
        this._companiesState = companiesState;
        this._qualificationsState = qualificationsState;
        this._expenseEntryRpc = expenseEntryRpc;
        this._expenseCausalsState = expenseCausalsState;
        this._customersState = customersState;
        this._employeeRpc = employeeRpc;
    }

    public IExpenseEntriesEditorData Data => this._data;
    
    public bool IsEmployeeUser => this._appCommons.AppContext.IdEmployee.HasValue;
    
    public bool IsEmployeeResponsible => this._appCommons.AppContext.IdEmployee.HasValue &&
                                         this._appCommons.AppContext.IsEmployeeResponsible;
    
    /// <summary>
    /// True only for a responsible employee viewing someone else's entries; CanEditExpenseEntry
    /// uses it to allow edits to rows that are no longer New.
    /// </summary>
    public bool IsEmployeeResponsibleOnOthers => this.IsEmployeeResponsible &&
                                                 this._appCommons.AppContext.IdEmployee != this._data.IdSelectedEmployee;

    protected override void OnInit()
    {
        // Picker lists are rebuilt from scratch, so a second call does not duplicate items.
        this._data = new ExpenseEntriesEditorData();
        int thisYear = UtilDateTime.Today.Year;
        // Seven years from five back up to next year. With current year Y the picker shows Y+1
        // first, then Y down to Y-5.
        int startingYear = thisYear - 5;
        const int totalYears = 7;
        List<int> allYears = new();
        for (int i = startingYear; i < startingYear + totalYears; i++)
        {
            allYears.Add(i);
        }

        this._data.YearsItems.AddRange(allYears.OrderByDescending(year => year).Select(year =>
            new ValueLabelItem(year, $"{year}")));
        this._data.SelectedYear = UtilDateTime.Today.Year;

        for (int i = 0; i < 12; i++)
        {
            int month = i + 1;
            // Month names follow the current UI culture and get an uppercase first letter, so
            // cultures that write months in lowercase still show capitalised labels.
            string name = new DateTime(UtilDateTime.Today.Year, i + 1, 1).ToString(
                "MMMM", CultureInfo.CurrentCulture);
            name = UtilFormat.ToUpperFirst(name);
            this._data.MonthsItems.Add(new ValueLabelItem(month, name));
        }

        this._data.SelectedMonth = UtilDateTime.Today.Month;
        
        this._data.ExpenseApprovalStates = this._expenseApprovalStates
            .Select(o => new IntValueLabel((int)o.Key, o.Value)).ToList();
    }

    protected override async Task OnInitAsync()
    {
        await base.OnInitAsync();
        this._data.ExpenseCausals = await this._expenseCausalsState.GetEntitiesAsync();
        this._data.Customers = await this._customersState.GetEntitiesAsync();

        await this.LoadAccessibleEmployees();
        await this.UpdateEmployeesListWithCurrentSettingsAsync();

        Employee2? selectedEmployee = this.GetSelectedEmployee();
        if (selectedEmployee is not null)
        {
            this._data.ExpensesLockingDate = selectedEmployee.ExpensesLockingDate;
        }

        await this.LoadExpenseEntriesAsync();
    }

    /// <summary>
    /// Cancels editing of saved rows dated on or before the locking date. New rows (id 0 or below)
    /// are never blocked here, and a null locking date compares as false, so nothing is blocked.
    /// </summary>
    public void GridEditHandler(GridCommandEventArgs args)
    {
        ExpenseEntry2 entry = (ExpenseEntry2)args.Item;
        if (entry.Id <= 0)
        {
            return;
        }

        if (this._data.ExpensesLockingDate >= entry.EntryDate)
        {
            args.IsCancelled = true;
        }
    }

    /// <summary>
    /// Single throws if no row, or more than one row, has the edited id, so ids in ExpenseEntries
    /// must be unique.
    /// </summary>
    public void GridUpdateHandler(GridCommandEventArgs args)
    {
        ExpenseEntry2 entity = (ExpenseEntry2)args.Item;
        // Al realizar el binding de los campos editados en el grid, se reemplaza el
        // objeto original por otro nuevo, dado que ya no se encuentra en la colección
        // de registros que se van a guardar, lo buscamos y copiamos los datos del
        // obtenido por el arg.
        ExpenseEntry2 originalEntity = this._data.ExpenseEntries
            .Where(o => o.Id == entity.Id).Single();
        
        UtilReflection.ShallowCopy(entity, originalEntity);
    }

    /// <summary>
    /// Changes only the in-memory rows; the new state reaches the server on the next SaveAsync.
    /// </summary>
    public void SetSelectedEntriesApprovalState(ExpenseApprovalState2 state)
    {
        foreach (ExpenseEntry2 expenseEntry in this._data.SelectedItems)
        {
            expenseEntry.ApprovalState = state;
        }
    }
    
    /// <summary>
    /// Start is the first day of the selected month and end is whatever GetEndOfMonth gives for it,
    /// so the period always spans exactly the selected month.
    /// </summary>
    public (DateTime startDate, DateTime endDate) GetCurrentPeriod()
    {
        DateTime startDate = new DateTime(this._data.SelectedYear, this._data.SelectedMonth, 1);
        DateTime endDate = startDate.GetEndOfMonth();
        return (startDate, endDate);
    }
    
    /// <summary>
    /// Earliest selectable date for the grid date picker. With the locking date on day 10 of the
    /// selected month the minimum becomes day 11. A locking date before the month, or none at all,
    /// leaves day 1.
    /// </summary>
    public DateTime GetMinDate()
    {
        DateTime startPeriod = this.GetCurrentPeriod().startDate;
        if (this._data.ExpensesLockingDate > startPeriod)
        {
            startPeriod = this._data.ExpensesLockingDate.Value.AddDays(1);
        }
        return startPeriod;
    }
    
    public DateTime GetMaxDate()
    {
        DateTime endPeriod = this.GetCurrentPeriod().endDate;
        return endPeriod;
    }

    public string GetExpenseApprovalStateLabel(ExpenseEntry2 expenseEntry)
    {
        if (!this._expenseApprovalStates.TryGetValue(expenseEntry.ApprovalState, out string? translation))
        {
            return string.Empty;
        }
        return translation;

    }

    /// <summary>
    /// Only reloads entries; the employee list is not refreshed because the period is unchanged.
    /// Unsaved edits for the previous employee are discarded by the reload.
    /// </summary>
    public async Task SetIdSelectedEmployeeAsync(long idEmployee)
    {
        if (idEmployee == this._data.IdSelectedEmployee)
        {
            return;
        }

        this.SetCurrentIdEmployee(idEmployee);
        await this.LoadExpenseEntriesAsync();
    }

    /// <summary>
    /// The employee list is rebuilt first, because an employee may drop out of the filtered list
    /// for the new period and the selection can move before the entries load.
    /// </summary>
    public async Task SetYearSelected(int year)
    {
        this._data.SelectedYear = year;
        await this.UpdateEmployeesListWithCurrentSettingsAsync();
        await this.LoadExpenseEntriesAsync();
    }

    public async Task SetMonthSelected(int month)
    {
        this._data.SelectedMonth = month;
        await this.UpdateEmployeesListWithCurrentSettingsAsync();
        await this.LoadExpenseEntriesAsync();
    }

    public async Task MoveToNextEmployeeAsync()
    {
        await this.ModifySelectedEmployeeIndexAsync(1);
    }

    public async Task MoveToPreviousEmployeeAsync()
    {
        await this.ModifySelectedEmployeeIndexAsync(-1);
    }

    /// <summary>
    /// For example, moving forward from December lands on January of the following year when that
    /// year is among the year items.
    /// </summary>
    public async Task MoveToNextMonthAsync()
    {
        this.ShiftMonthsPeriod(1);
        await this.UpdateEmployeesListWithCurrentSettingsAsync();
        await this.LoadExpenseEntriesAsync();
    }

    public async Task MoveToPreviousMonthAsync()
    {
        this.ShiftMonthsPeriod(-1);
        await this.UpdateEmployeesListWithCurrentSettingsAsync();
        await this.LoadExpenseEntriesAsync();
    }

    /// <summary>
    /// Filled from the last load; rows created in the grid are not in this list until they are
    /// saved and reloaded.
    /// </summary>
    public bool ExpenseEntryHasAttachment(long idEntry) =>
        this._data.IdExpenseEntriesWithAttachment.Contains(idEntry);

    public string GetExpenseCausalLabel(ExpenseEntry2 entry)
    {
        if (entry.IdExpenseCausal == 0)
        {
            return string.Empty;
        }
        // An id of 0 means no causal is set. A causal missing from the loaded list gives an empty
        // label, while duplicate ids would make SingleOrDefault throw.
        return this._data.ExpenseCausals.Where(o => o.Id == entry.IdExpenseCausal).SingleOrDefault()?.Name ?? string.Empty;
    }

    public string GetCustomerLabel(ExpenseEntry2 entry)
    {
        if (entry.IdCustomer == 0)
        {
            return string.Empty;
        }

        Customer2? customer = this._data.Customers.Where(o => o.Id == entry.IdCustomer).SingleOrDefault();
        if (customer == null)
        {
            return string.Empty;
        }

        return customer.Name;
    }

    /// <summary>
    /// Persists the new locking date for the selected employee only, then updates both the cached
    /// Employee2 in the list item and the editor's copy, so later checks see the new date without
    /// reloading employees.
    /// </summary>
    public async Task UpdateEmployeeExpensesLockingDateAsync(DateTime date)
    {
        await this._employeeRpc.SetEmployeesExpensesLockingDateAsync(
            this._appCommons.AppContext.IdCompany, 
            new[]{this._data.IdSelectedEmployee}, 
            date,
            false);
        
        this.GetSelectedEmployee()!.ExpensesLockingDate = date;
        this._data.ExpensesLockingDate = date;
    }

    /// <summary>
    /// Looks only in the filtered EmployeesItems, so an employee filtered out of the current list
    /// gets an empty label.
    /// </summary>
    public string GetEmployeeLabel(ExpenseEntry2 entry)
    {
        ValueLabelItem? employeeItem = this._data.EmployeesItems.Where(o => o.ValueAsLong == entry.IdEmployee)
            .SingleOrDefault();
        
        return employeeItem?.Label ?? String.Empty;
    }

    /// <summary>
    /// Without a locking date no day is locked; otherwise the rule is delegated to
    /// EmployeeBase.IsExpenseDayLocked.
    /// </summary>
    public bool IsExpenseDayLocked(DateTime dayDate)
    {
        if (!this._data.ExpensesLockingDate.HasValue)
        {
            return false;
        }

        return EmployeeBase.IsExpenseDayLocked(dayDate, this._data.ExpensesLockingDate.Value);
    }

    /// <summary>
    /// Shows a toast for the first rule that fails, so callers that test several rows can raise one
    /// toast per rejected row. Rows that are not New cannot be deleted, nor can rows on a locked
    /// day.
    /// </summary>
    public bool CanDeleteExpenseEntry(ExpenseEntry2 entity)
    {
        if (entity.ApprovalState != ExpenseApprovalState2.New)
        {
            this._appCommons.ApplicationStateFacade.ShowToast(AppStrings.ExpenseEntriesEditor_CanNotEditAlreadyApprovedRow, ToastMessageType.Information);
            return false;
        }
        
        if (this.IsExpenseDayLocked(entity.EntryDate))
        {
            this._appCommons.ApplicationStateFacade.ShowToast(AppStrings.ExpenseEntriesEditor_CannotDeleteRowInLockedPeriod, ToastMessageType.Information);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Unlike the delete check this shows no toast. Rows that are not New can be edited only by a
    /// responsible employee viewing another employee, and rows on a locked day are never editable.
    /// </summary>
    public bool CanEditExpenseEntry(ExpenseEntry2 entity)
    {
        if (entity.ApprovalState != ExpenseApprovalState2.New && !this.IsEmployeeResponsibleOnOthers)
        {
            return false;
        }
        
        if (this.IsExpenseDayLocked(entity.EntryDate))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// All or nothing: if any selected row fails CanDeleteExpenseEntry, nothing is removed.
    /// Otherwise each id is queued for SaveAsync and the row leaves the grid at once.
    /// </summary>
    public void DeleteSelectedRow()
    {
        if (!this.CheckSelectedRowsAndShowAlert())
        {
            return;
        }
        
        ExpenseEntry2[] canDeleteItems = this._data.SelectedItems.Where(o => this.CanDeleteExpenseEntry(o)).ToArray();
        if (canDeleteItems.Length != this._data.SelectedItems.Count())
        {
            this._appCommons.ApplicationStateFacade.ShowToast(AppStrings.Alert_CanNotDeleteAlreadyApprovedOrRejectedRows, ToastMessageType.Information);
            return;
        }

        foreach (ExpenseEntry2 entry in this._data.SelectedItems)
        {
            this._idExpenseEntriesToDelete.Add(entry.Id);
            this._data.ExpenseEntries.Remove(entry);
        }
    }

    public bool CheckSelectedRowsAndShowAlert()
    {
        if (!this._data.SelectedItems.Any())
        {
            this._appCommons.ApplicationStateFacade.ShowToast(AppStrings.Alert_SelectOneOrMoreRows, ToastMessageType.Information);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns null when no employee is selected, or when the locking date reaches the end of the
    /// selected month, which leaves no open day. The new row starts on day 1 with quantity 1; the
    /// user moves the date into the open range.
    /// </summary>
    public ExpenseEntry2? GetNewExpenseEntry()
    {
        if (this._data.IdSelectedEmployee == 0)
        {
            return null;
        }

        DateTime startDate = new DateTime(this._data.SelectedYear, this._data.SelectedMonth, 1);
        DateTime endDate = startDate.GetEndOfMonth();
        if (this._data.ExpensesLockingDate >= endDate)
        {
            this._appCommons.ApplicationStateFacade.ShowToast(AppStrings.Alert_PeriodClosedCannotAddRegistrations, ToastMessageType.Warning);
            return null;
        }
        
        ExpenseEntry2 entry = new()
        {
            Id = this._fakeIdProvider.GetNewId(),
            IdEmployee = this._data.IdSelectedEmployee,
            EntryDate = startDate,
            Quantity = 1
        };
        
        return entry;
    }

    /// <summary>
    /// Clearing first means a reload always drops unsaved edits and queued deletions.
    /// </summary>
    public async Task LoadExpenseEntriesAsync()
    {
        this._idExpenseEntriesToDelete.Clear();
        this._data.ExpenseEntries.Clear();

        await this._companiesState.GetEntityAsync(this._appCommons.AppContext.IdCompany, false);

        GetMonthExpenseEntriesResult entries = await this._expenseEntryRpc
            .GetMonthExpenseEntriesAsync(
                this._data.IdSelectedEmployee, 
                this._data.SelectedYear, 
                this._data.SelectedMonth);

        List<ExpenseEntry2> expenseEntries = entries.ExpenseEntries;
        
        // Ordenar por fecha y después por ID de menor a mayor para que las nuevas
        // entradas se coloquen en último lugar.
        Array.ForEach(expenseEntries.OrderBy(o => o.EntryDate)
            .ThenBy(o => o.Id)
            .ToArray(),
            o => this._data.ExpenseEntries.Add(o));

        this._data.IdExpenseEntriesWithAttachment.AddRange(entries.IdEntriesWithAttachments);
        
        // Se requieren también los customers que no estén en uso actualmente
        IReadOnlyList<Customer2> allCustomers = await this._customersState.GetEntitiesAsync();
        // Closed customers are left out of the picker unless a loaded row still references them.
        // For example, if a row uses closed customer 7, customer 7 is added back so its label
        // still resolves; ids not found at all, including 0, are skipped.
        List<Customer2> customersInUse = allCustomers
            .Where(o => !o.Closed).ToList();

        long[] closedCustomersInData = expenseEntries
            .Select(o => o.IdCustomer)
            .Distinct()
            .ToList()
            .Where(id => !customersInUse.Any(a => a.Id == id))
            .ToArray();

        for (var index = 0; index < closedCustomersInData.Length; index++)
        {
            long idClosedCustomerInData = closedCustomersInData[index];
            Customer2? closedCustomer = allCustomers
                .Where(o => o.Id == idClosedCustomerInData)
                .SingleOrDefault();

            if (closedCustomer is not null)
            {
                customersInUse.Add(closedCustomer);
            }
        }

        this._data.Customers = customersInUse.OrderBy(o => o.Name).ToList();
        
        // The snapshot is taken after the rows are filled, so HasChanges returns false right after
        // a load.
        this.CommitChanges();
        await Task.CompletedTask;
    }
    
    public async Task SaveAsync()
    {
        // Validation runs before the rows are collected because it can lower amounts on rows
        // without a receipt, and those lowered amounts are what gets sent.
        if (!this.ValidateRows())
        {
            return;
        }
        
        List<ExpenseEntry2> updatedExpenseEntries = UtilReflection.ShallowCopyCollection(this._data.ExpenseEntries);

        // Si es el propio empleado quien está metiendo o actualizando los registros,
        // no se pueden enviar los que ya están aprobados, o sea, si están aprobados
        // en la base de datos se mantiene el estado actual.
        if (this._appCommons.AppContext.IdEmployee.HasValue &&
            this._appCommons.AppContext.IdEmployee == this._data.IdSelectedEmployee)
        {
            updatedExpenseEntries = updatedExpenseEntries
                .Where(o => o.ApprovalState == ExpenseApprovalState2.New).ToList();
        }

        // Ids reset to 0 mark new rows for insertion.
        foreach (ExpenseEntry2 entry in updatedExpenseEntries)
        {
            if (entry.Id < 0)
            {
                entry.Id = 0;
            }
        }

        await this._expenseEntryRpc.SaveExpenseEntriesAsync(
            this._appCommons.AppContext.IdCompaniesGroup,
            this._appCommons.AppContext.IdCompany,
            updatedExpenseEntries, 
            this._idExpenseEntriesToDelete);
        
        this._idExpenseEntriesToDelete.Clear();
        // Reloading replaces the saved rows with server data and takes a new snapshot.
        await this.LoadExpenseEntriesAsync();
    }
    
    /// <summary>
    /// Compares the rows by position, so the same rows in a different order also count as a change.
    /// </summary>
    public bool HasChanges()
    {
        if (this._data.ExpenseEntries.Count != this._rowsCopy.Count)
        {
            return true;
        }

        for (int i = 0; i < this._data.ExpenseEntries.Count; i++)
        {
            ExpenseEntry2 entryCopy1 = this._data.ExpenseEntries[i];
            ExpenseEntry2 entryCopy2 = this._rowsCopy[i];
            if (!UtilReflection.ObjectsEquals(entryCopy1, entryCopy2))
            {
                return true;
            }
        }

        return false;
    }
    
    public bool ValidateRows()
    {
        // Obtener datos para validaciones.
        DateTime? expensesLockingDate = this.GetSelectedEmployee()?.ExpensesLockingDate ?? this._data.ExpensesLockingDate;
        
        // Stops at the first blocking problem and shows its toast: a new row on or before the
        // locking date, a row without causal, or a row outside the selected month.
        foreach (ExpenseEntry2 entry in this._data.ExpenseEntries)
        {
            // A null locking date makes the date comparison false, so new rows are never blocked
            // when no locking date is set.
            if (entry.Id <= 0 && entry.EntryDate <= expensesLockingDate)
            {
                this._appCommons.ApplicationStateFacade.ShowToast(AppStrings.ExpenseEntriesEditor_CannotInsertInLockedPeriod, ToastMessageType.Warning);
                return false;
            }
            
            if (entry.IdExpenseCausal == 0)
            {
                this._appCommons.ApplicationStateFacade.ShowToast(AppStrings.ExpenseEntriesEditor_ExpenseEntryWithoutExpenseCausal, ToastMessageType.Warning);
                return false;
            }

            if (entry.EntryDate.Year != this._data.SelectedYear || entry.EntryDate.Month != this._data.SelectedMonth)
            {
                this._appCommons.ApplicationStateFacade.ShowToast(AppStrings.ExpenseEntriesEditor_ExpenseEntryOutOfCurrentPeriod, ToastMessageType.Warning);
                return false;
            }

            // Single throws if the row's causal is not in the loaded causal list.
            ExpenseCausal2 causal = this._data.ExpenseCausals
                .Where(o => o.Id == entry.IdExpenseCausal)
                .Single();

            // When the causal needs a receipt and the row has none, the amount is lowered to the
            // configured threshold and checking moves on to the next row, so the save goes ahead
            // with the lowered amount and the toast says which value was stored.
            if (!this._data.IdExpenseEntriesWithAttachment.Contains(entry.Id) && causal.IsAttachmentRequiredFor(entry))
            {
                // Se pone la cantidad al mínimo configurado
                entry.Amount = causal.AttachmentRequiredForAmountOver;
                string errorMessage = LocalizationHelper.GetErrorMessageForExpenseRequiredAttachment(causal);
                errorMessage += " - " + string.Format(AppStrings.ExpenseEntriesEditor_InvalidRowsSavedWithValue, causal.AttachmentRequiredForAmountOver);
                this._appCommons.ApplicationStateFacade.ShowToast(errorMessage, ToastMessageType.Warning);
                continue;
            }
        }
        
        return true;
    }

    public Employee2? GetSelectedEmployee()
    {
        if (this._data.IdSelectedEmployee < 1)
        {
            return null;
        }
        
        // Null is returned if the selected id is not in the current list. Ids below 1 mean no
        // employee is selected.
        ValueLabelItem? valueLabelItem = this._data.EmployeesItems.Where(o => o.ValueAsLong == this._data.IdSelectedEmployee).SingleOrDefault();
        return valueLabelItem?.Tag as Employee2;
    }

    /// <summary>
    /// Does nothing when the id is already selected, so the locking date is refreshed only on a
    /// real change. It does not load entries; callers do that afterwards.
    /// </summary>
    private void SetCurrentIdEmployee(long idEmployee)
    {
        if (idEmployee == this._data.IdSelectedEmployee)
        {
            return;
        }
        this._data.IdSelectedEmployee = idEmployee;
        Employee2? selectedEmployee = this._data.EmployeesItems
            .Where(o => o.ValueAsLong == idEmployee)
            .Select(o => o.Tag as Employee2)
            .SingleOrDefault();

        if (selectedEmployee is not null)
        {
            this._data.ExpensesLockingDate = selectedEmployee.ExpensesLockingDate;
        }
        else
        {
            // An id missing from EmployeesItems, including 0, leaves no locking date, so no day
            // counts as locked.
            this._data.ExpensesLockingDate = null;
        }
    }

    private async Task LoadAccessibleEmployees()
    {
        // Cargar los empleados que tenga accesibles
        IEnumerable<Employee2>? employeesData = await this._appCommons.AppContext
            .GetAccessibleEmployeesAsync();

        // If no employees are returned, the previous list is kept.
        if (employeesData != null)
        {
            this._allEmployeesItems = employeesData.Select(o =>
                new ValueLabelItem(o.Id, o.GetLastFirstName(), o)).OrderBy(o => o.Label).ToList();
        }
        
        var qualificationsDictionary = (await this._qualificationsState.GetEntitiesAsync()).ToDictionary(o => o.Id);
        foreach (ValueLabelItem valueLabelItem in this._allEmployeesItems)
        {
            Employee2? employee = valueLabelItem.Tag as Employee2;
            // Description holds the qualification name so UpdateEmployeesListAsync can sort by it;
            // employees without a known qualification keep their existing Description.
            if (employee?.IdQualification > 0 &&
                qualificationsDictionary.TryGetValue(employee.IdQualification, out Qualification2? qualification))
            {
                valueLabelItem.Description = qualification.Name;
            }
        }
        
        // Selection is chosen below instead of inside UpdateEmployeesItems, so the user's own
        // employee wins over the first item in the list.
        this.UpdateEmployeesItems(this._allEmployeesItems, false);
        
        // With no accessible employees the selection becomes 0, which GetNewExpenseEntry and
        // GetSelectedEmployee treat as none selected.
        long idSelected = 0;
        // Si hay un empleado usuario, método de usar los propios empleados
        if (this._appCommons.AppContext.IdEmployee.HasValue &&
            this._data.EmployeesItems.Any(o => o.ValueAsLong == this._appCommons.AppContext.IdEmployee))
        {
            idSelected = this._appCommons.AppContext.IdEmployee.Value;
        }
        else if (this.Data.EmployeesItems.Count > 0)
        {
            idSelected = this.Data.EmployeesItems.First().ValueAsLong;
        }
        
        this.SetCurrentIdEmployee(idSelected);
    }

    private Task UpdateEmployeesListWithCurrentSettingsAsync() 
        => this.UpdateEmployeesListAsync(this._showOnlyEmployeesWithExpenseEntriesInPeriod,  this._sortEmployeesByQualification);

    /// <summary>
    /// Also stores both flags, so later year or month changes reuse them. This method does not
    /// reload entries; callers that change the period load them afterwards.
    /// </summary>
    public async Task UpdateEmployeesListAsync(bool showOnlyWithExpenseEntriesInPeriod, bool sortByQualification)
    {
        this._showOnlyEmployeesWithExpenseEntriesInPeriod = showOnlyWithExpenseEntriesInPeriod;
        this._sortEmployeesByQualification = sortByQualification;
        (DateTime startPeriod, DateTime endPeriod) = this.GetCurrentPeriod();

        // Cargar los IDs de los empleados a mostrar
        if (!showOnlyWithExpenseEntriesInPeriod)
        {
            this._idEmployeesWithExpenseEntriesInPeriod = Array.Empty<long>();
        }
        else
        {
            // Only this mode calls the server. The other mode filters locally on each employee's
            // active period.
            this._idEmployeesWithExpenseEntriesInPeriod = await this._expenseEntryRpc
                .GetIdEmployeesWithExpenseEntriesInPeriod(this._appCommons.AppContext.IdCompany, startPeriod, endPeriod);
        }

        // Mostrar todos los empleados y que también hayan imputado en el periodo
        IEnumerable<ValueLabelItem> filtered = this._allEmployeesItems.AsEnumerable();
        if (this._showOnlyEmployeesWithExpenseEntriesInPeriod)
        {
            filtered = filtered.Where(o => this._idEmployeesWithExpenseEntriesInPeriod.Contains(o.ValueAsLong));
        }
        else
        {
            // GetTag assumes every item carries an Employee2 tag.
            filtered = filtered.Where(o =>
                o.GetTag<Employee2>().IsCurrentlyActiveInPeriod(startPeriod, endPeriod));
        }

        if (sortByQualification)
        {
            // Employees without a qualification keep whatever Description they had, so the sort
            // depends on that value.
            filtered = filtered.OrderBy(o => o.Description).ThenBy(o => o.Label);
        }
        else
        {
            filtered = filtered.OrderBy(o => o.Label);
        }
        
        this.UpdateEmployeesItems(filtered, true);
        await this.NotifyDataChangedAsync();
    }

    /// <summary>
    /// With handleSelection the current employee stays selected if still listed, otherwise the
    /// first item is chosen. If the list is empty the old id is kept.
    /// </summary>
    private void UpdateEmployeesItems(IEnumerable<ValueLabelItem> items, bool handleSelection)
    {
        long idSelected = this._data.IdSelectedEmployee;
        this._data.EmployeesItems = items.ToList();
        
        if (handleSelection)
        {
            // Comprobar que el elemento seleccionado está aún en la lista, si no está
            // colocar otro cualquiera.
            ValueLabelItem? selectedItem = this._data.EmployeesItems.Where(o => o.ValueAsLong == idSelected).SingleOrDefault();
            if (selectedItem is null && this._data.EmployeesItems.Count > 0)
            {
                selectedItem = this._data.EmployeesItems[0];
            }

            if (selectedItem != null)
            {
                this.SetCurrentIdEmployee(selectedItem.ValueAsLong);
            }
        }
    }

    /// <summary>
    /// Moves the selection through EmployeesItems and reloads entries. With no selection it picks
    /// the first employee without loading entries.
    /// </summary>
    private async Task ModifySelectedEmployeeIndexAsync(int indexVariation)
    {
        if (!this._data.EmployeesItems.Any())
        {
            return;
        }

        if (this._data.IdSelectedEmployee == 0)
        {
            this.SetCurrentIdEmployee(this._data.EmployeesItems[0].ValueAsLong);
            return;
        }

        // If the selected id is not in the list, the loop ends at the last index. Example: three
        // items with the selection at index 1 and a step of +1 give index 2, and that employee is
        // loaded.
        int index = -1;
        foreach (ValueLabelItem employeeItem in this._data.EmployeesItems)
        {
            index++;
            if (employeeItem.ValueAsLong == this._data.IdSelectedEmployee)
            {
                break;
            }
        }
        
        index += indexVariation;
        // Stepping past either end does nothing, so navigation does not wrap around.
        if (index < 0 || index >= this._data.EmployeesItems.Count)
        {
            return;
        }

        this.SetCurrentIdEmployee(this._data.EmployeesItems[index].ValueAsLong);
        await this.LoadExpenseEntriesAsync();
    }

    private void ShiftMonthsPeriod(int months)
    {
        // AddMonths rolls over the year, so a step back from January goes to December of the
        // previous year.
        DateTime newDate = new DateTime(this._data.SelectedYear, this._data.SelectedMonth, 1).AddMonths(months);
        if (this._data.YearsItems.Any(o => (int)o.Value == newDate.Year))
        {
            this._data.SelectedYear = newDate.Year;
        }
        this._data.SelectedMonth = newDate.Month;
    }

    /// <summary>
    /// Each row is copied into a new ExpenseEntry2, so later edits to the grid rows do not change
    /// the snapshot that HasChanges compares against.
    /// </summary>
    private void CommitChanges()
    {
        this._rowsCopy.Clear();
        if (this._data != null)
        {
            foreach (ExpenseEntry2 entry in this._data.ExpenseEntries)
            {
                ExpenseEntry2 entryCopy = new();
                UtilReflection.ShallowCopy(entry, entryCopy);
                this._rowsCopy.Add(entryCopy);
            }
        }
    }
}
