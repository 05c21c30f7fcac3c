/*
 * Carries the selected configuration id and the option list that the selection dialog binds to.
 */
using Zenrinia.Commons.Collections;

namespace Zenrinia.Spa.Views.Components.Planning.Dialogs.PlanningConfigurationSelection;

public class PlanningConfigurationSelectionModel
{
    public long? IdPlanningConfiguration { get; set; }

    public IEnumerable<LongValueLabel> PlanningConfigurations { get; set; } = Enumerable.Empty<LongValueLabel>();

    public PlanningConfigurationSelectionModel()
    {

    }

    /// <summary>
    /// Sets only the id; the option list stays empty.
    /// </summary>
    public PlanningConfigurationSelectionModel(long idPlanningConfiguration)
    {
        IdPlanningConfiguration = idPlanningConfiguration;
    }
}
