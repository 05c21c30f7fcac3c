/*
 * Holds the expense total rows that are shown in a grid.
 */
using Zenrinia.Spa.DataViews.JobsAndExpenses;

namespace Zenrinia.Spa.Services.JobsAndExpenses.Data;

public class ExpenseTotalsDataForGrid
{
    public List<ExpenseTotalEntryDataView> RowItems { get; } = new();
}
