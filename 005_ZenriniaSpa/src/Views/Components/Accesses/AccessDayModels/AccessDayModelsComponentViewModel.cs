/*
 * Grid view model for access day models. All of its behaviour comes from
 * BaseSharedStateGridViewModel, typed on the data view and entity and given the app commons
 * service and the access day models shared state.
 */
using Zenrinia.Spa.DataViews.Accesses;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Accesses;
using Zenrinia.Spa.ViewModels;
using Gallerio.Zenrinia.DomainModel.Accesses;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessDayModels;

public class AccessDayModelsComponentViewModel 
    :BaseSharedStateGridViewModel<AccessDayModelDataView, AccessDayModel2>
{
    #region constructor

    public AccessDayModelsComponentViewModel(
        IAppCommonsService appCommonsService,   
        AccessDayModelsSharedStateService accessDayModelsState)
        : base(appCommonsService, accessDayModelsState)
    {
    }

    #endregion
}
