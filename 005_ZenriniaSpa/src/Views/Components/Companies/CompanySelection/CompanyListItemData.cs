/*
 * Bundles a Company2 with a CompaniesGroup2 into one record that compares by value.
 */
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Views.Components.Companies.CompanySelection;

public record CompanyListItemData(Company2 Company, CompaniesGroup2 CompaniesGroup);
