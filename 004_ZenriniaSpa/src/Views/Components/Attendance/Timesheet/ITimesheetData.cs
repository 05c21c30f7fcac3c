/*
 * Data the timesheet view reads for a chosen year and month. It holds the year, month and employee
 * selections with their option lists, lookup dictionaries, column counts, rows and totals keyed by
 * id. Sorting, filtering and the anomaly ids are settable.
 */
using System.Collections.Generic;
using Zenrinia.Commons.Collections;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Rpc.Jobs.Data;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet {
    /// <summary>
    /// Define el interfaz de los datos del Timesheet.
    /// </summary>
    public interface ITimesheetData {
        
        /// <summary>
        /// Selections are read-only here, and each one pairs an option list with its selected
        /// value.
        /// </summary>
        List<ValueLabelItem> YearsItems { get; }
        int SelectedYear { get; }

        List<ValueLabelItem> MonthsItems { get; }
        int SelectedMonth { get; }

        long IdSelectedEmployee { get; }
        List<ValueLabelItem> EmployeesItems { get; }
        IEnumerable<ValueLabelItem> VisibleEmployees { get; }

        Dictionary<long, BaseVoice2> BaseVoices { get; }

        Dictionary<long, ClockingCausal2> ClockingCausals { get; }

        Dictionary<string, string> ClockingTerminalLabelsByCode { get; }
        
        Dictionary<long, JobListItemData> JobItems { get; }

        /// <summary>
        /// The only method in the interface; it returns the full Employee2, while
        /// IdSelectedEmployee holds only its id.
        /// </summary>
        Employee2 GetSelectedEmployee();

        int ClockingColumnsNumberToRender { get; }

        int ResultColumnsNumberToRender { get; }

        /// <summary>
        /// Totals are decimal values keyed by long id.
        /// </summary>
        Dictionary<long, decimal> TimesheetTotals { get; }

        IEnumerable<TimesheetRowModel> TimesheetDataRows { get; }
        
        EmployeesSorting CurrentEmployeesSorting { get; set; }
        
        EmployeesFilter CurrentEmployeesFilter { get; set; }
        
        IEnumerable<long> IdEmployeesWithAnomalies { get; set; }
    }
}
