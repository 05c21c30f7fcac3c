using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Application.VariableValues;

/// <summary>
/// Model of <see cref="VariableValuesEditDialog"/>: the validities of the selected year and, for the
/// selected validity, the value of each variable. Added validities get negative temporary ids, as
/// do their values; <see cref="GetChanges"/> gives what has to be saved.
/// </summary>
public class VariableValuesEditDialogModel
{
    private readonly long _idDomain;
    private readonly long _idCompaniesGroup;
    private readonly Dictionary<long, Variable2> _variables;
    private readonly List<VariablesValidity2> _validities;
    private readonly List<VariableValueItem> _values;
    private readonly Dictionary<VariableValue2, string> _originalValues = new();
    private readonly List<long> _idDeletedValidities = new();
    private long _lastNewId;
    private int _selectedYear = UtilDateTime.Today.Year;

    public VariableValuesEditDialogModel()
        : this(0, 0, Enumerable.Empty<Variable2>(), Enumerable.Empty<VariablesValidity2>(), Enumerable.Empty<VariableValue2>())
    {
    }

    public VariableValuesEditDialogModel(long idDomain, long idCompaniesGroup, IEnumerable<Variable2> variables,
        IEnumerable<VariablesValidity2> variablesValidities, IEnumerable<VariableValue2> variableValues)
    {
        _idDomain = idDomain;
        _idCompaniesGroup = idCompaniesGroup;
        _variables = variables.ToDictionary(o => o.Id);
        _validities = variablesValidities.ToList();
        _values = variableValues.Select(o => new VariableValueItem(o)).ToList();

        foreach (var item in _values)
        {
            _originalValues[item.GetVariableValue()] = item.GetVariableValue().Value;
        }

        SelectLatestValidityOfYear();
    }

    /// <summary>
    /// Changing the year selects the latest validity of that year.
    /// </summary>
    public int SelectedYear
    {
        get => _selectedYear;
        set
        {
            if (_selectedYear == value)
                return;

            _selectedYear = value;
            SelectLatestValidityOfYear();
        }
    }

    public long? IdSelectedValidity { get; set; }

    /// <summary>
    /// The validities of the selected year by date; each item's tag is its VariablesValidity2.
    /// </summary>
    public IEnumerable<ValueLabelItem> SelectedYearSortedVariableValidities =>
        _validities
            .Where(o => o.ValidFrom.Year == _selectedYear)
            .OrderBy(o => o.ValidFrom)
            .Select(o => new ValueLabelItem(o.Id, UtilFormat.Date(o.ValidFrom), o))
            .ToArray();

    /// <summary>
    /// The values of the selected validity, by variable name.
    /// </summary>
    public IEnumerable<VariableValueItem> SelectedValiditySortedVariableValues =>
        IdSelectedValidity is not { } idValidity
            ? Enumerable.Empty<VariableValueItem>()
            : _values
                .Where(o => o.IdVariablesValidity == idValidity)
                .OrderBy(o => GetVariableName(o.IdVariable))
                .ToArray();

    public string GetVariableName(long idVariable) =>
        _variables.TryGetValue(idVariable, out var variable) ? variable.Name : string.Empty;

    public string GetVariableDescription(long idVariable) =>
        _variables.TryGetValue(idVariable, out var variable) ? variable.Description : string.Empty;

    /// <summary>
    /// Adds a validity from the given date with a value for every variable, copied from the
    /// validity in force before that date (0 when there is none), and selects it.
    /// </summary>
    public void AddValidity(DateTime validFrom)
    {
        var validity = new VariablesValidity2
        {
            Id = --_lastNewId,
            IdDomain = _idDomain,
            IdCompaniesGroup = _idCompaniesGroup,
            ValidFrom = validFrom
        };

        var previousValidity = _validities
            .Where(o => o.ValidFrom < validity.ValidFrom)
            .OrderByDescending(o => o.ValidFrom)
            .FirstOrDefault();

        foreach (var variable in _variables.Values)
        {
            var value = new VariableValue2
            {
                Id = --_lastNewId,
                IdDomain = _idDomain,
                IdVariable = variable.Id,
                IdVariablesValidity = validity.Id
            };

            var previousValue = previousValidity is null
                ? null
                : _values.FirstOrDefault(o => o.IdVariablesValidity == previousValidity.Id && o.IdVariable == variable.Id);

            value.SetValue(previousValue?.Value ?? 0m);

            _values.Add(new VariableValueItem(value));
        }

        _validities.Add(validity);
        _selectedYear = validity.ValidFrom.Year;
        IdSelectedValidity = validity.Id;
    }

    /// <summary>
    /// Removes the selected validity with its values and selects the latest one left in the year.
    /// </summary>
    public void DeleteSelectedValidity()
    {
        if (IdSelectedValidity is not { } idValidity)
            return;

        if (idValidity > 0)
            _idDeletedValidities.Add(idValidity);

        _validities.RemoveAll(o => o.Id == idValidity);
        _values.RemoveAll(o => o.IdVariablesValidity == idValidity);

        SelectLatestValidityOfYear();
    }

    /// <summary>
    /// Deleted saved validities, added validities, and the values that are new or were changed.
    /// </summary>
    public VariablesChanges GetChanges()
    {
        return new VariablesChanges
        {
            IdVariablesValiditiesToDelete = _idDeletedValidities.ToArray(),
            VariablesValiditiesToCreate = _validities.Where(o => o.Id < 0).ToArray(),
            VariableValuesToSave = _values
                .Select(o => o.GetVariableValue())
                .Where(o => o.Id < 0 || !_originalValues.TryGetValue(o, out var original) || original != o.Value)
                .ToArray()
        };
    }

    private void SelectLatestValidityOfYear()
    {
        IdSelectedValidity = _validities
            .Where(o => o.ValidFrom.Year == _selectedYear)
            .OrderByDescending(o => o.ValidFrom)
            .Select(o => (long?)o.Id)
            .FirstOrDefault();
    }
}
