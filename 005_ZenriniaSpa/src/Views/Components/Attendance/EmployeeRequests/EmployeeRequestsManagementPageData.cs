/*
 * Holds the page state that the view model fills and reads: result rows, the two filter option
 * lists and the filter form model, each created non-null by its initializer.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Model.Attendance.EmployeeRequests;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests
{
    public class EmployeeRequestsManagementPageData : IEmployeeRequestsManagementPageData
    {
        /// <summary>
        /// ObservableCollection raises change events when rows are added, removed or cleared.
        /// </summary>
        public ObservableCollection<EmployeeRequestDataView> DataItems { get; set; } = new ObservableCollection<EmployeeRequestDataView>();
        public List<StringValueLabel> RequestStatesForSelection { get; set; } = new List<StringValueLabel>();
        public List<IntValueLabel> RequestTypes { get; set; } = new List<IntValueLabel>(); // Do NOT change the type to short
        public EmployeeRequestFormModel FormModel { get; set; } = new EmployeeRequestFormModel();
    }
}
