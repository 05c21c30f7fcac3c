/*
 * Holds the planning simulation that the edit dialog binds to and never replaces it. The
 * parameterless constructor supplies an empty entity, and IsNewEntity reports whether its Id is
 * exactly zero.
 */
using Gallerio.Zenrinia.DomainModel.Planning;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningSimulations;

public class PlanningSimulationsEditDialogModel
{
    private readonly PlanningSimulation2 _planningSimulation;

    public PlanningSimulationsEditDialogModel()
    {
        _planningSimulation = new PlanningSimulation2();
    }

    /// <summary>
    /// Keeps the caller's object itself, so form edits change that same instance.
    /// </summary>
    public PlanningSimulationsEditDialogModel(PlanningSimulation2 planningSimulation)
    {
        _planningSimulation = planningSimulation;
    }

    public PlanningSimulation2 PlanningSimulation => _planningSimulation;

    public bool IsNewEntity => _planningSimulation.Id == 0;
}
