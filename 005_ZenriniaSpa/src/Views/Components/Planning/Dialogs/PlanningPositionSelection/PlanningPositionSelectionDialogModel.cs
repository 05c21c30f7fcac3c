/*
 * Holds the position options as value/label pairs and the chosen position id. It starts with an
 * empty list and no selection when built without arguments.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Planning.Dialogs.PlanningPositionSelection;

public class PlanningPositionSelectionDialogModel
{
    public PlanningPositionSelectionDialogModel()
    {
        PlanningPositions = Enumerable.Empty<LongValueLabel>();
    }

    public PlanningPositionSelectionDialogModel(IEnumerable<LongValueLabel> planningPositions)
    {
        PlanningPositions = planningPositions;
    }
    

    /// <summary>
    /// The list can only be set through a constructor.
    /// </summary>
    public IEnumerable<LongValueLabel> PlanningPositions { get; private set; }
    public long? IdPlanningPositionSelected { get; set; } 
}
