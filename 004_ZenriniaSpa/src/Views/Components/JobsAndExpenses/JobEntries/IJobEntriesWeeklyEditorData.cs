/*
 * Internal data contract for the weekly job entries editor: a settable week start date and locking
 * date with its formatted text, the row models, the job options and a settable selected row index.
 */
using System;
using System.Collections.Generic;
using Zenrinia.Commons.Collections;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.Model.JobsAndExpenses.JobEntriesWeeklyEditor;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.JobEntries {
    /// <summary>
    /// Define el interfaz de los datos del editor de JobEntries semanal.
    /// </summary>
    internal interface IJobEntriesWeeklyEditorData {
        DateTime WeekFirstDayDate { get; set; }

        DateTime? JobsLockingDate { get; set; }
        string JobsLockingDateFormatted { get; }

        List<JobEntriesWeeklyRowModel> DataRows { get; }
                
        IEnumerable<ValueLabelItem> Jobs { get; }

        int SelectedRowIndex { get; set; }
    }
}
