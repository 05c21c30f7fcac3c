/*
 * Holds the dialog's title and history rows, both starting empty rather than null.
 */
using Zenrinia.Spa.DataViews.Companies;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeHistories;

public class EmployeeHistoriesDialogModel {

    public string Title { get; set; } = string.Empty;

    public IEnumerable<EmployeeHistoryDataView> EmployeeHistories { get; set; } = Enumerable.Empty<EmployeeHistoryDataView>();

}
