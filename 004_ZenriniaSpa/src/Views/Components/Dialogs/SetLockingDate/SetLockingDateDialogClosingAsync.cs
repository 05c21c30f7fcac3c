/*
 * Async callback that receives the dialog result and the chosen locking date, which may be null.
 */
using System;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Views.Components.Dialogs.SetLockingDate;

public delegate Task SetLockingDateDialogClosingAsync(DialogResult result, DateTime? selectedLockingDate);
