/*
 * Holds the state of a weekly job-entry editor: job choices, the week's Monday, an optional
 * locking date and its display text, the editable rows and the selected row. The constructor
 * starts with no rows, no selection and the current week.
 */
using System;
using System.Collections.Generic;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Model.JobsAndExpenses.JobEntriesWeeklyEditor;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.JobEntries;

internal class JobEntriesWeeklyEditorData : IJobEntriesWeeklyEditorData
{
	private DateTime _weekFirstDayDate;

    public IEnumerable<ValueLabelItem> Jobs { get; set; } = Array.Empty<ValueLabelItem>();
    
    public JobEntriesWeeklyEditorData()
    {
        DataRows = new List<JobEntriesWeeklyRowModel>();
        // -1 marks that no row is selected.
        SelectedRowIndex = -1;
        WeekFirstDayDate = UtilDateTime.Today;
    }

    public DateTime WeekFirstDayDate
    {
        get => _weekFirstDayDate;
        set
        {
            if (value == _weekFirstDayDate)
                return;
            
            var date = value;
            // Steps back one day at a time, so a Sunday moves back six days and a Monday stays as
            // it is.
            while (date.DayOfWeek != DayOfWeek.Monday)
                date = date.AddDays(-1);

            _weekFirstDayDate = date;
        }
    }

    public DateTime? JobsLockingDate { get; set; }

    public string JobsLockingDateFormatted
    {
        get
        {
            // When no locking date is set this gives an empty string; otherwise it gives the
            // current culture's short date.
            if (!UtilDateTime.IsEmptyDate(JobsLockingDate))
                return JobsLockingDate.Value.ToShortDateString();

            return string.Empty;
        }
    }
    
    public List<JobEntriesWeeklyRowModel> DataRows { get; set; }
    public int SelectedRowIndex { get; set; }

}
