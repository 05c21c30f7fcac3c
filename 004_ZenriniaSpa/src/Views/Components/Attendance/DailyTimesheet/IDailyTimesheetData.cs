/*
 * Data the daily timesheet view reads: lookup dictionaries, column counts and rows for a selected
 * date, plus settable sorting, filtering and employee id sets.
 */
using System;
using System.Collections.Generic;
using Zenrinia.Commons.Collections;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Rpc.Jobs.Data;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet;

namespace Zenrinia.Spa.Views.Components.Attendance.DailyTimesheet {
    /// <summary>
    /// Define el interfaz de los datos del Timesheet diario.
    /// </summary>
    public interface IDailyTimesheetData {
        /// <summary>
        /// Settable and nullable, so code that reads it has to handle the case where no date is
        /// selected.
        /// </summary>
        DateTime? SelectedDate { get; set; }
        
        IEnumerable<ValueLabelItem> VisibleEmployees { get; }

        /// <summary>
        /// BaseVoices, ClockingCausals and JobItems are keyed by long id, while the terminal labels
        /// below are keyed by string code.
        /// </summary>
        Dictionary<long, BaseVoice2> BaseVoices { get; }

        Dictionary<long, ClockingCausal2> ClockingCausals { get; }
        
        Dictionary<string, string> ClockingTerminalLabelsByCode { get; }

        Dictionary<long, JobListItemData> JobItems { get; }

        int ClockingColumnsNumberToRender { get; }

        int ResultColumnsNumberToRender { get; }
        
        IEnumerable<TimesheetRowModel> TimesheetDataRows { get; }

        EmployeesSorting CurrentEmployeesSorting { get; set; }
        
        EmployeesFilter CurrentEmployeesFilter { get; set; }
        
        /// <summary>
        /// Unlike ITimesheetData, this interface adds a settable IdEmployeesToShow set next to the
        /// anomaly ids.
        /// </summary>
        IEnumerable<long> IdEmployeesWithAnomalies { get; set; }
        
        IEnumerable<long> IdEmployeesToShow { get; set; }
    }
}
