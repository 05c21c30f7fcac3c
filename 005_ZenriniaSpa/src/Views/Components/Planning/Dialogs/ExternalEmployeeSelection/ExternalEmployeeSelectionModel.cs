/*
 * Holds the employee picker's state and recomputes the visible list whenever the search text or
 * the planning unit filter changes. The full list and the month bounds are fixed at construction,
 * and each setter funnels into UpdateVisibleEmployees. The parameterless constructor covers the
 * current month with no employees and no filtering pass.
 */
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Planning.Dialogs.ExternalEmployeeSelection;

public partial class ExternalEmployeeSelectionModel
{
    private string _searchFilter = string.Empty;
    private long? _idSelectedPlanningUnit;

    private readonly IEnumerable<LongValueLabel> _allEmployees;

    private readonly DateTime _startPeriod;
    private readonly DateTime _endPeriod;

    public IEnumerable<LongValueLabel> VisibleEmployees { get; set; } = Enumerable.Empty<LongValueLabel>();

    public LongValueLabel SelectedEmployeeItem { get; set; }

    public ExternalEmployeeSelectionModel()
    {
        _allEmployees = Enumerable.Empty<LongValueLabel>();
        _startPeriod = UtilDateTime.GetStartOfMonth(UtilDateTime.Today);
        _endPeriod = UtilDateTime.GetEndOfMonth(_startPeriod);
    }

    public ExternalEmployeeSelectionModel(IEnumerable<LongValueLabel> allEmployees, IEnumerable<LongValueLabel> planningUnits, int year, int month)
    {
        _allEmployees = allEmployees;
        // The month is taken as running from its first day to UtilDateTime.GetEndOfMonth of that
        // day.
        _startPeriod = new DateTime(year, month, 1);
        _endPeriod = UtilDateTime.GetEndOfMonth(_startPeriod);

        PlanningUnits = planningUnits!;

        // Runs the filters once so the list is filled before any setter is touched.
        UpdateVisibleEmployees();
    }

    #region FiltersAndComboSelections

    public string SearchFilter
    {
        get => _searchFilter;
        set
        {
            // Skipping unchanged values avoids rebuilding the list when a binding writes the same
            // text back.
            if (_searchFilter == value)
            {
                return;
            }

            _searchFilter = value;
            UpdateVisibleEmployees();
        }
    }

    public IEnumerable<LongValueLabel> PlanningUnits { get; set; } = Enumerable.Empty<LongValueLabel>();

    public long? IdSelectedPlanningUnit
    {
        get => _idSelectedPlanningUnit;
        set
        {
            if (_idSelectedPlanningUnit == value)
            {
                return;
            }

            _idSelectedPlanningUnit = value;
            UpdateVisibleEmployees();
        }
    }

    #endregion FiltersAndComboSelections

    /// <summary>
    /// Shows the employees active in the period whose name contains the search text and, when a
    /// planning unit is chosen, that belong to it. A selection no longer shown is cleared.
    /// </summary>
    private void UpdateVisibleEmployees()
    {
        // Items whose tag is not an Employee2 pass the activity check but fail once a planning
        // unit is chosen, as do employees with no IdPlanningUnit. The filter text is trimmed but
        // the label is not, so " ann " matches "Joanna" case-insensitively. ToArray materialises
        // the result so the Contains check below does not re-run the query.
        VisibleEmployees = _allEmployees
            .Where(o => o.Tag is not Gallerio.Zenrinia.DomainModel.Companies.Employee2 employee
                        || employee.IsCurrentlyActiveInPeriod(_startPeriod, _endPeriod))
            .Where(o => string.IsNullOrWhiteSpace(_searchFilter)
                        || o.Label.Contains(_searchFilter.Trim(), StringComparison.CurrentCultureIgnoreCase))
            .Where(o => !_idSelectedPlanningUnit.HasValue
                        || o.Tag is Gallerio.Zenrinia.DomainModel.Companies.Employee2 { IdPlanningUnit: { } idPlanningUnit }
                        && idPlanningUnit == _idSelectedPlanningUnit.Value)
            .ToArray();

        // Clearing here makes the dialog's CanConfirm false until the user picks again.
        if (SelectedEmployeeItem is not null && !VisibleEmployees.Contains(SelectedEmployeeItem))
        {
            SelectedEmployeeItem = null;
        }
    }
}
