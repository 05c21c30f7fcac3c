/*
 * Contract for the state a totalizers view holds: the results as an observable collection for
 * binding, the selected rows, the time format chosen from a labelled list, an optional date and
 * the totalizer definitions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Attendance;

namespace Zenrinia.Spa.ViewModels.Attendance.EmployeesTotalizersComponent;

/// <summary>
/// Data of the employees totalizers component.
/// </summary>
public interface IEmployeesTotalizersComponentData
{
    TimeFormat SelectedTimeFormat { get; set; }

    ObservableCollection<TotalizerResultDataView> DataItems { get; set; }

    IEnumerable<TotalizerResultDataView> SelectedItems { get; set; }

    List<TypedValueLabelItem<TimeFormat>> TimeFormats { get; set; }

    DateTime? ShowAtDate { get; set; }

    IEnumerable<TotalizerDefinition2> TotalizerDefinitions { get; set; }
}
