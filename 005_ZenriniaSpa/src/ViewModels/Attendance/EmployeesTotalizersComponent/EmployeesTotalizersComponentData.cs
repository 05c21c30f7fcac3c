/*
 * Holds the state for the employee totalizers view: the chosen time format and its options, the
 * result rows and the current selection, the date to show totals at, and the totalizer
 * definitions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Attendance;

namespace Zenrinia.Spa.ViewModels.Attendance.EmployeesTotalizersComponent;

public class EmployeesTotalizersComponentData : IEmployeesTotalizersComponentData
{
    public TimeFormat SelectedTimeFormat { get; set; }
    public ObservableCollection<TotalizerResultDataView> DataItems { get; set; } = new ();
    /// <summary>
    /// The collections start empty rather than null, so bindings can enumerate them before any
    /// load.
    /// </summary>
    public IEnumerable<TotalizerResultDataView> SelectedItems { get; set; } = Array.Empty<TotalizerResultDataView>();
    public List<TypedValueLabelItem<TimeFormat>> TimeFormats { get; set; } = new ();
    /// <summary>
    /// Takes today's date when the instance is created, and is nullable so the date can be cleared.
    /// </summary>
    public DateTime? ShowAtDate { get; set; } = UtilDateTime.Today;
    public IEnumerable<TotalizerDefinition2> TotalizerDefinitions { get; set; } = Array.Empty<TotalizerDefinition2>();
}
