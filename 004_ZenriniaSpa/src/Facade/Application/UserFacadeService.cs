using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;

namespace Zenrinia.Spa.Facade.Application;

/// <summary>
/// Reads users, their company assignments and the company settings from the shared states.
/// </summary>
public class UserFacadeService : IUserFacadeService
{
    private readonly IApplicationContextProvider _appContext;
    private readonly UsersSharedStateService _usersState;
    private readonly UserAssignedCompanySharedStateService _userAssignedCompanyState;
    private readonly CompaniesSharedStateService _companiesState;

    public UserFacadeService(IApplicationContextProvider appContext, UsersSharedStateService usersState,
        UserAssignedCompanySharedStateService userAssignedCompanyState, CompaniesSharedStateService companiesState)
    {
        _appContext = appContext;
        _usersState = usersState;
        _userAssignedCompanyState = userAssignedCompanyState;
        _companiesState = companiesState;
    }

    /// <summary>
    /// Administrators work on every company, so they are listed without an assignment.
    /// </summary>
    public async Task<IEnumerable<User2>> GetCompanyAssignedUsersAsync()
    {
        var users = await _usersState.GetEntitiesAsync();
        var assignments = await _userAssignedCompanyState.GetForCompanyAsync(_appContext.IdCompany);
        var idAssignedUsers = assignments.Select(o => o.IdUser).ToHashSet();

        return users.Where(o => o.IsAdminUser || idAssignedUsers.Contains(o.Id)).ToArray();
    }

    /// <summary>
    /// Employee users are limited by the company's employee period, the other users by its user
    /// period.
    /// </summary>
    public async Task<DateTime?> GetDataVisibilityMinDateAsync()
    {
        var company = await _companiesState.GetEntityAsync(_appContext.IdCompany, false);

        return _appContext.IsEmployeeUser
            ? company.GetDataVisibilityMinPeriodForEmployees()
            : company.GetDataVisibilityMinPeriodForUsers();
    }
}
