/*
 * Holds the cost centre being edited by reference, without copying it, so dialog edits land on
 * that same instance; an Id of 0 marks it as new.
 */
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Views.Components.Companies.CostCenters
{
    public class CostCenterEditDialogModel
    {
        private readonly CostCenter2 _costCenter;

        public CostCenterEditDialogModel(CostCenter2 costCenter)
        {
            _costCenter = costCenter;
        }

        public CostCenter2 CostCenter => _costCenter;

        public bool IsNewEntity => _costCenter.Id == 0;
    }
}
