/*
 * Holds pending edits to variable validities and values: validity ids to delete, validities to
 * create and values to save.
 */
using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.Views.Components.Application.VariableValues;

public class VariablesChanges
{
    /// <summary>
    /// With the empty defaults this stays false until a caller assigns a non-empty sequence.
    /// </summary>
    public bool HasChanges =>
        IdVariablesValiditiesToDelete.Any() ||
        VariablesValiditiesToCreate.Any() ||
        VariableValuesToSave.Any();
    
    public IEnumerable<long> IdVariablesValiditiesToDelete { get; set; } = Enumerable.Empty<long>();

    public IEnumerable<VariablesValidity2> VariablesValiditiesToCreate { get; set; } = Enumerable.Empty<VariablesValidity2>();

    public IEnumerable<VariableValue2> VariableValuesToSave { get; set; } = Enumerable.Empty<VariableValue2>();
}
