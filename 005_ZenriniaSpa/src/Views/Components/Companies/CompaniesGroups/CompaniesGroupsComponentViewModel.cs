/*
 * Binds the companies groups grid view model to the companies groups shared state and adds no
 * members of its own; the loading, editing, copying and deleting the component uses come from the
 * generic base.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Companies.CompaniesGroups
{
    public class CompaniesGroupsComponentViewModel : BaseSharedStateGridViewModel<CompaniesGroupDataView, CompaniesGroup2>
    {
        public CompaniesGroupsComponentViewModel(IAppCommonsService appCommonsService, CompaniesGroupsSharedStateService CompaniesGroupsState)
            : base(appCommonsService, CompaniesGroupsState)
        {
        }
    }
}
