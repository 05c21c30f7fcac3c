/*
 * Immutable record reporting a dialog's close result: saved flag, computed flag and optional
 * changed dates.
 */
using System;
using System.Collections.Generic;

namespace Zenrinia.Spa.Views.Components.Attendance.Dialogs.AbsenceProofsCreation;

public record AbsenceProofsCreationDialogClosedArgs(bool Saved, bool ChangedDaysComputed,
    IEnumerable<DateTime>? ChangedDays);
