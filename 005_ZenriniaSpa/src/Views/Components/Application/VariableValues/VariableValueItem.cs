/*
 * Wraps a VariableValue2 so a view can show and edit it: the id properties read straight from it,
 * Value goes through its decimal getter and SetValue, and GetVariableValue returns the same
 * wrapped instance.
 */
using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.Views.Components.Application.VariableValues;

public class VariableValueItem
{
    private readonly VariableValue2 _variableValue;

    public VariableValueItem(VariableValue2 variableValue)
    {
        _variableValue = variableValue;
    }

    public long Id => _variableValue.Id;

    public long IdDomain => _variableValue.IdDomain;

    public long IdVariable => _variableValue.IdVariable;

    public long IdVariablesValidity => _variableValue.IdVariablesValidity;

    public decimal Value
    {
        get => _variableValue.GetValueAsDecimal();
        set => _variableValue.SetValue(value);
    }


    public VariableValue2 GetVariableValue()
    {
        return _variableValue;
    }
}
