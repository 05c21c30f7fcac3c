/*
 * Data the expense entries editor reads: a settable locking date with its formatted text, the
 * entries and current selection, year, month and employee choices with tag filtering, and lists of
 * customers, causals and approval states.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Zenrinia.Commons.Collections;
using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseEntries {
    /// <summary>
    /// Define el interfaz de los datos del editor de ExpenseEntries.
    /// </summary>
    public interface IExpenseEntriesEditorData {
        DateTime? ExpensesLockingDate { get; set; }
        string ExpensesLockingDateFormatted { get; }

        /// <summary>
        /// ObservableCollection raises change notifications when entries are added or removed, and
        /// collection-bound UI can react to them.
        /// </summary>
        ObservableCollection<ExpenseEntry2> ExpenseEntries { get; }
        IEnumerable<ExpenseEntry2> SelectedItems { get; set; }

        List<long> IdExpenseEntriesWithAttachment { get; }
        IEnumerable<Customer2> Customers { get; }
        
        List<ValueLabelItem> YearsItems { get; }
        int SelectedYear { get; }

        List<ValueLabelItem> MonthsItems { get; }
        int SelectedMonth { get; }
        
        long IdSelectedEmployee { get; }
        List<string> EmployeeTagsFilter { get; }
        
        /// <summary>
        /// Two employee lists, FilteredEmployeesItems next to the full EmployeesItems, while
        /// EmployeeTagsFilter holds string tags.
        /// </summary>
        List<ValueLabelItem> FilteredEmployeesItems { get; }

        List<ValueLabelItem> EmployeesItems { get; }
        
        IEnumerable<ExpenseCausal2> ExpenseCausals { get; }
        List<IntValueLabel> ExpenseApprovalStates { get; }
    }
}
