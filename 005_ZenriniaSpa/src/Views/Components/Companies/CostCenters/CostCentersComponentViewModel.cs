/*
 * Specialises the shared-state grid view model base for cost centres, with CostCenterDataView rows
 * over CostCenter2 entities, and passes both services straight to the base.
 */
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels;
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Views.Components.Companies.CostCenters
{
    public class CostCentersComponentViewModel : BaseSharedStateGridViewModel<CostCenterDataView, CostCenter2>
    {
        public CostCentersComponentViewModel(IAppCommonsService appCommonsService, CostCentersSharedStateService costCentersState)
            : base(appCommonsService, costCentersState)
        {
        }
    }
}
