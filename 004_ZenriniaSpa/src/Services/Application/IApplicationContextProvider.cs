using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util.Application;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;

using JetBrains.Annotations;

namespace Zenrinia.Spa.Services.Application;

/// <summary>
/// Proporciona información sobre el usuario autenticado actualmente y el entorno de trabajo actual.
/// El entorno de trabajo es la compañía con la que se está trabajando en el momento actual.
/// </summary>
public interface IApplicationContextProvider {

    /// <summary>
    /// A plain Action with no arguments. Handlers learn only that the employee set changed, so they
    /// must reload it themselves, for example through GetAccessibleEmployeesAsync.
    /// </summary>
    event Action EmployeesCollectionChanged;

    /// <summary>
    /// The domain online instance (if authenticated)
    /// </summary>
    long IdDomain { get; }

    /// <summary>
    /// The selected company instance, the id of the current company used by the current session
    /// </summary>
    long IdCompany { get; }

    /// <summary>
    /// Nullable counterpart of IdCompany. Use it where having no current company has to be told
    /// apart from a real id.
    /// </summary>
    long? IdCompanyValue { get; }

    /// <summary>
    /// the id of the companies group of the current company used by the current session
    /// </summary>
    long IdCompaniesGroup { get; }
        
    /// <summary>
    /// Nullable counterpart of IdCompaniesGroup, with the same distinction between absent and
    /// present.
    /// </summary>
    long? IdCompaniesGroupValue { get; }

    /// <summary>
    /// The id of the user connected (empty if not authenticated)
    /// </summary>
    long IdUser { get; }

    /// <summary>
    /// Devuelve el indicador de si el usuario está autenticado
    /// </summary>
    bool IsAuthenticated { get; }

    /// <summary>
    /// Información sobre el usuario autenticado
    /// </summary>
    [CanBeNull]
    User2 User { get; }

    /// <summary>
    /// May be null, so check it before using it as an employee id.
    /// </summary>
    [CanBeNull]
    long? IdEmployee { get; }

    bool IsEmployeeUser { get; }

    bool IsEmployeeResponsible { get; }

    Task<IEnumerable<Employee2>> GetAccessibleEmployeesAsync();

    License2 License { get; }

    Task<ToggleRouter> GetToggleRouterAsync();

    /// <summary>
    /// Clears the application context (sign out effect)
    /// </summary>
    void ClearContext();
}
