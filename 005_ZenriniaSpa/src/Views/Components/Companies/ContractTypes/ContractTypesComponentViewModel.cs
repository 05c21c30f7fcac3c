/*
 * Grid view model for contract types that only connects the shared-state grid base class to the
 * contract types shared state; loading, editing and deletion come from the base class.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Companies.ContractTypes
{
    public class ContractTypesComponentViewModel : BaseSharedStateGridViewModel<ContractTypeDataView, ContractType2>
    {
        public ContractTypesComponentViewModel(IAppCommonsService appCommonsService, ContractTypesSharedStateService contractTypesState)
            : base(appCommonsService, contractTypesState)
        {
        }
    }
}
