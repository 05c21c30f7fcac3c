using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.Views.Components.Application.Variables;

/// <summary>
/// Model of <see cref="VariableEditDialog"/>, so that a validator can be defined for it. Adapter of Variable2.
/// </summary>
public class VariableEditDialogModel
{
    private readonly Variable2 _variable;

    public VariableEditDialogModel(Variable2 variable)
    {
        _variable = variable;
    }

    public Variable2 Variable => _variable;

    /// <summary>
    /// A zero Id marks a variable that has not been saved yet.
    /// </summary>
    public bool IsNewEntity => _variable.Id == 0;
}
