using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.JobAreas;

/// <summary>
/// Clase que implementa el tipo del modelo utilizado por defecto por el componente y de este modo poder definir un
/// validador con esa clase. Actúa como "Adaptador" de JobArea.
/// </summary>
public class JobAreaEditDialogModel {

    private readonly JobArea2 _jobArea;

    public JobAreaEditDialogModel(JobArea2 jobArea) {
        _jobArea = jobArea;
    }

    public JobArea2 JobArea => _jobArea;

    /// <summary>
    /// A zero Id marks an area that has not been saved yet; the title shows the new-entity caption
    /// for it.
    /// </summary>
    public bool IsNewEntity => _jobArea.Id == 0;
}
