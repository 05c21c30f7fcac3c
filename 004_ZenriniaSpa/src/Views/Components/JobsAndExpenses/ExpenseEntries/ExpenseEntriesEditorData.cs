/*
 * Holds the state of an expense-entries editor: the period chosen by year and month, the loaded
 * entries and current selection, the lookup lists that feed its pickers, and an employee filter by
 * tag. FilteredEmployeesItems combines EmployeesItems, EmployeeTagsFilter and IdSelectedEmployee,
 * and reading it can change IdSelectedEmployee.
 */
using System;
using System.Collections.ObjectModel;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseEntries
{
    public class ExpenseEntriesEditorData : IExpenseEntriesEditorData
    {
        /// <summary>
        /// Gets or sets the data limite para lançamento de despesas
        /// </summary>
        public DateTime? ExpensesLockingDate { get; set; }
        /// <summary>
        /// Empty string when UtilDateTime.IsEmptyDate treats the date as empty, otherwise the short
        /// date in the current culture.
        /// </summary>
        public string? ExpensesLockingDateFormatted => !UtilDateTime.IsEmptyDate(ExpensesLockingDate) ? ExpensesLockingDate.Value.ToShortDateString() : string.Empty;
        public int SelectedYear { get; set; }
        public int SelectedMonth { get; set; }

        /// <summary>
        /// Get-only, so the instance never changes; it is refilled by editing its contents.
        /// </summary>
        public ObservableCollection<ExpenseEntry2> ExpenseEntries { get; } = new();

        public IEnumerable<ExpenseEntry2> SelectedItems { get; set; } = Enumerable.Empty<ExpenseEntry2>();

        public List<long> IdExpenseEntriesWithAttachment { get; } = new();

        public IEnumerable<Customer2> Customers { get; set; } = Enumerable.Empty<Customer2>();

        public List<ValueLabelItem> YearsItems { get; set; } = new();

        public List<ValueLabelItem> MonthsItems { get; set; } = new();

        public List<ValueLabelItem> EmployeesItems { get; set; } = new();

        public IEnumerable<ExpenseCausal2> ExpenseCausals { get; set; } = Enumerable.Empty<ExpenseCausal2>();

        public long IdSelectedEmployee { get; set; }

        public List<IntValueLabel> ExpenseApprovalStates { get; set; } = new();

        public List<ValueLabelItem> FilteredEmployeesItems
        {
            get
            {
                if (!EmployeeTagsFilter.Any())
                    return EmployeesItems;

                // Each item's tag must be an Employee2; an item is kept if its employee carries
                // any listed tag.
                var filteredEmployees = EmployeesItems.Where(o => o.GetTag<Employee2>().HasAnyEmployeeTag(EmployeeTagsFilter)).ToList();
                // Keeps the selection inside the filtered list: if employee 7 is selected but only
                // 3 and 5 match, the selection moves to 3. An empty result leaves it unchanged.
                if (filteredEmployees.Any() && !filteredEmployees.Any(o => o.ValueAsLong == IdSelectedEmployee))
                {
                    IdSelectedEmployee = filteredEmployees.First().ValueAsLong;
                }

                return filteredEmployees;
            }
        }

        /// <summary>
        /// Get-only; callers edit this list in place, and the filter reads it on every access.
        /// </summary>
        public List<string> EmployeeTagsFilter { get; } = new List<string>();
        
    }
}
