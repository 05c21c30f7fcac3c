/*
 * Grid view model for access week models that adds nothing to its generic base and only binds it
 * to AccessWeekModelDataView rows and AccessWeekModel2 entities held in
 * AccessWeekModelsSharedStateService.
 */
using Gallerio.Zenrinia.DomainModel.Accesses;
using Zenrinia.Spa.DataViews.Accesses;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.State.Accesses;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessWeekModels;

public class AccessWeekModelsComponentViewModel : BaseSharedStateGridViewModel<AccessWeekModelDataView, AccessWeekModel2>
{
    public AccessWeekModelsComponentViewModel(IAppCommonsService appCommonsService, AccessWeekModelsSharedStateService accessWeekModelsState)
            : base(appCommonsService, accessWeekModelsState)
    {
    }
}
