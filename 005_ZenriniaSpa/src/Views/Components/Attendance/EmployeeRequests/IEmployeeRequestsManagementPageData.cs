/*
 * Contract for the employee requests page: the request rows as an observable collection, the
 * request states offered for selection, the request types as value labels and the form model.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Model.Attendance.EmployeeRequests;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests;

/// <summary>
/// Data of the employee requests page.
/// </summary>
public interface IEmployeeRequestsManagementPageData
{
    ObservableCollection<EmployeeRequestDataView> DataItems { get; set; }

    List<StringValueLabel> RequestStatesForSelection { get; set; }

    List<IntValueLabel> RequestTypes { get; set; }

    EmployeeRequestFormModel FormModel { get; set; }
}
