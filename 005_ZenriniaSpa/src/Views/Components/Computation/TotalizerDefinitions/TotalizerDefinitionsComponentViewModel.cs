/*
 * A grid view model for totalizer definitions. All of its loading, editing, copying and deleting
 * comes from the shared-state grid base class, backed by the same shared state service that the
 * validator queries.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.DataViews.Calculation;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Computation.TotalizerDefinitions;

public class TotalizerDefinitionsComponentViewModel : BaseSharedStateGridViewModel<TotalizerDefinitionDataView, TotalizerDefinition2>
{
    public TotalizerDefinitionsComponentViewModel(
        IAppCommonsService appCommonsService,
        TotalizerDefinitionsSharedStateService jobsState)
        : base(appCommonsService, jobsState)
    { }
}
