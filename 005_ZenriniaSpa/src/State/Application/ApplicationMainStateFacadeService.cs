using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Services.Application.LocalStorage;
using Zenrinia.Spa.State.Companies;

namespace Zenrinia.Spa.State.Application;

/// <summary>
/// Facade service to perform main application operations affecting the state. 
/// </summary>
public class ApplicationMainStateFacadeService(CompaniesGroupsSharedStateService companiesGroupsState,
    CompaniesSharedStateService companiesState,
    LoggedInUserStateService loggedInUserState)
{
    /// <summary>
    /// Gets what the current company is.
    /// </summary>
    public async Task<Company2?> GetCurrentCompanyAsync()
    {
        // A null, zero or negative company id means no company is selected, and no company list is
        // loaded.
        if (!loggedInUserState.State.IdCurrentCompany.HasValue || loggedInUserState.State.IdCurrentCompany <= 0)
            return null;

        var companyEntities = await companiesState.GetEntitiesAsync();
        // SingleOrDefault throws if the cached list holds two companies with the same id.
        return companyEntities.Where(o => o.Id == loggedInUserState.State.IdCurrentCompany).SingleOrDefault();
    }

    /// <summary>
    /// Gets what the current companiesGroup is.
    /// </summary>
    public async Task<CompaniesGroup2?> GetCurrentCompaniesGroupAsync()
    {
        // With no current company there is no group to look up, so this also returns null.
        var company = await GetCurrentCompanyAsync();
        if (company is null)
            return null;

        var companiesGroupEntities = await companiesGroupsState.GetEntitiesAsync();
        return companiesGroupEntities.Where(o => o.Id == company.IdCompaniesGroup).SingleOrDefault();
    }
}
