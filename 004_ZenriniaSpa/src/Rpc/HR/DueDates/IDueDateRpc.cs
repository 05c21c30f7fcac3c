/*
 * Declares two contracts. The first covers due dates: archiving, filtered search, and listing,
 * getting, deleting and saving one employee's due dates. The second covers DueDateType records,
 * listed per companies group and handled singly by id.
 */
using Gallerio.Zenrinia.Data.HR;
using Gallerio.Zenrinia.DomainModel.HR;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.HR.DueDates;

public interface IDueDateRpc {
    // DueDates
    public Task ArchiveDueDatesAsync(IEnumerable<long> idDueDates);
    /// <summary>
    /// Search combines a company, a date range, sets of states, employees and employee categories,
    /// an optional type filter and a flag for archived entries, and it returns DueDateWithState
    /// values.
    /// </summary>
    public Task<IEnumerable<DueDateWithState>> SearchDueDatesAsync(long idCompany, DateTime fromDate, DateTime untilDate, IEnumerable<DueDateState> dueDateState, DueDateTypeForSearch? dueDateTypeForSearch, IEnumerable<long> idEmployees, IEnumerable<long> idEmployeeCategories, bool showArchived);

    // EmployeeDueDates
    public Task<IEnumerable<DueDate>> GetDueDatesAsync(long idEmployee);
    public Task<DueDate> GetDueDateAsync(long id);
    public Task DeleteDueDateAsync(long id);
    public Task<DueDate> SaveDueDateAsync(DueDate employeeDueDate, long? idEmployeeDueDateToRenew);
}

public interface IDueDateTypeRpc {
    public Task<IEnumerable<DueDateType>> GetDueDateTypesAsync(long idCompaniesGroup);
    public Task<DueDateType> GetDueDateTypeAsync(long id);
    public Task DeleteDueDateTypeAsync(long id);
    public Task<DueDateType> SaveDueDateTypeAsync(DueDateType dueDateType);
}
