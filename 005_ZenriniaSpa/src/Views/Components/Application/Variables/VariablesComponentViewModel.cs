/*
 * Gives the variables grid a view model by pairing VariableDataView rows with Variable2 entities
 * in the shared-state grid base, which receives the common services and the variables shared
 * state; no members are added.
 */
using Gallerio.Zenrinia.DomainModel.Application;

using Zenrinia.Spa.DataViews.Application;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Application.Variables;

public class VariablesComponentViewModel : BaseSharedStateGridViewModel<VariableDataView, Variable2>
{
    #region Ctor.
    public VariablesComponentViewModel(IAppCommonsService appCommonsService, VariablesSharedStateService usersState) : base(
        appCommonsService,
        entityState: usersState)
    { }
    #endregion
}
