/*
 * Grid view model for work risks with no members of its own; all loading, editing and deleting
 * come from the shared-state base class using the work risks state.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.HR.WorkRisks
{
    public class WorkRisksComponentViewModel : BaseSharedStateGridViewModel<WorkRiskDataView, WorkRisk2>
    {
        public WorkRisksComponentViewModel(IAppCommonsService appCommonsService, WorkRisksSharedStateService workRisksState) : base(appCommonsService, workRisksState)
        {
        }
    }
}
