/*
 * Wraps a CompaniesGroup2 for the edit dialog, creating an empty one when none is given, and
 * treats the group as new when its Id is zero.
 */
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Views.Components.Companies.CompaniesGroups
{
    public class CompaniesGroupEditDialogModel
    {
        private readonly CompaniesGroup2 _companiesGroup;

        public CompaniesGroupEditDialogModel()
        {
            _companiesGroup = new CompaniesGroup2();
        }

        public CompaniesGroupEditDialogModel(CompaniesGroup2 companiesGroup)
        {
            _companiesGroup = companiesGroup;
        }

        public CompaniesGroup2 CompaniesGroup => _companiesGroup;
        public bool IsNewEntity => _companiesGroup.Id == 0;
    }
}
