using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.Facade.Application;

/// <summary>
/// User data seen from the current application context: the current company and the signed-in
/// user.
/// </summary>
public interface IUserFacadeService
{
    /// <summary>
    /// The users that work on the current company.
    /// </summary>
    Task<IEnumerable<User2>> GetCompanyAssignedUsersAsync();

    /// <summary>
    /// The first date whose data the signed-in user may see in the current company; null when
    /// there is no limit.
    /// </summary>
    Task<DateTime?> GetDataVisibilityMinDateAsync();
}
