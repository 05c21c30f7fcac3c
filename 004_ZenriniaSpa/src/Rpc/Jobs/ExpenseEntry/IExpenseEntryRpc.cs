/*
 * Declares expense entry operations: info queries, a month view for one employee, saving and
 * deleting in one batch, and a lookup of which employees have entries in a date range.
 */
using Gallerio.Zenrinia.Data.Jobs;
using Gallerio.Zenrinia.DomainModel.Jobs;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.Jobs.Data;

namespace Zenrinia.Spa.Rpc.Jobs.ExpenseEntry;

public interface IExpenseEntryRpc
{
    Task<IEnumerable<ExpenseEntryInfoData>> GetExpenseEntriesInfoAsync(GetExpenseEntriesInfoArgs args);
    Task<GetMonthExpenseEntriesResult> GetMonthExpenseEntriesAsync(long idEmployee, int year, int month);
    /// <summary>
    /// Saves and deletions go in one call, and the call takes both the companies group id and the
    /// company id.
    /// </summary>
    Task SaveExpenseEntriesAsync(long idCompaniesGroup, long idCompany, IEnumerable<Gallerio.Zenrinia.DomainModel.Jobs.ExpenseEntry2> expenseEntriesToSave, IEnumerable<long> idExpenseEntriesToDelete);
    Task<long[]> GetIdEmployeesWithExpenseEntriesInPeriod(long idCompany, DateTime fromDate, DateTime toDate);
}
