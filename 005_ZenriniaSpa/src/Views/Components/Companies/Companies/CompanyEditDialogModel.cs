/*
 * Wraps a Company2 for the company edit dialog, together with the list of companies groups offered
 * for selection, and treats the company as new when its Id is zero.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Collections;

namespace Zenrinia.Spa.Views.Components.Companies.Companies
{
    public class CompanyEditDialogModel
    {
        private readonly Company2 _company;

        public CompanyEditDialogModel() : this(new Company2()) { }

        public IEnumerable<LongValueLabel> CompaniesGroups { get; set; } = Enumerable.Empty<LongValueLabel>();

        public CompanyEditDialogModel(Company2 company)
        {
            _company = company;
        }

        public Company2 Company => _company;
        public bool IsNewEntity => _company.Id == 0;
    }
}
