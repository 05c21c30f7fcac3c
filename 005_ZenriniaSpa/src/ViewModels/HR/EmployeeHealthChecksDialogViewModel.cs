/*
 * Drives the health checks grid of an employee dialog, reading rows from the shared health checks
 * state for the selected employee while fetching the attributes of a single health check through
 * the RPC. When a health check is added or edited, its attributes are loaded by its id and
 * attached before it is wrapped into a row, pushed into the grid and announced as a data change.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Rpc.HR.EmployeeHealthChecks;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.HR;

namespace Zenrinia.Spa.ViewModels.HR;

/// <summary>
/// ViewModel for the EmployeeHealthChecksDialog component using shared state.
/// Replaces gRPC calls with cached state operations.
/// </summary>
public class EmployeeHealthChecksDialogViewModel : BaseSharedStateGridViewModel<EmployeeHealthCheckDataView, EmployeeHealthCheck2>
{
    private readonly EmployeeHealthChecksSharedStateService _healthChecksState;
    private readonly IEmployeeHealthCheckRpc _employeeHealthCheckRpc;

    public EmployeeHealthChecksDialogViewModel(IAppCommonsService appCommonsService,
                                               IEmployeeHealthCheckRpc employeeHealthCheckRpc,
                                               EmployeeHealthChecksSharedStateService healthChecksState)
        : base(appCommonsService, healthChecksState)
    {
        _employeeHealthCheckRpc = employeeHealthCheckRpc;
        _healthChecksState = healthChecksState;
    }

    public Gallerio.Zenrinia.DomainModel.Companies.Employee2? Employee { get; set; }

    protected override async Task<IEnumerable<EmployeeHealthCheck2>> GetEntitiesFromStateAsync()
    {
        // With no employee selected the grid gets an empty list instead of querying the state.
        if (Employee == null)
            return Enumerable.Empty<EmployeeHealthCheck2>();

        return await _healthChecksState.GetEntitiesAsync(Employee.Id);
    }

    /// <summary>
    /// Goes to the RPC on each call; the shared state is not consulted for attributes.
    /// </summary>
    public async Task<IEnumerable<EmployeeHealthCheckAttribute2>> GetEmployeeHealthCheckAttributesAsync(long idEmployeeHealthCheck)
    {
        return await _employeeHealthCheckRpc.GetEmployeeHealthCheckAttributesAsync(idEmployeeHealthCheck);
    }

    public async Task AddOrUpdateEmployeeHealthCheckAsync(EmployeeHealthCheck2 employeeHealthCheck)
    {
        var attributes = await _employeeHealthCheckRpc.GetEmployeeHealthCheckAttributesAsync(employeeHealthCheck.Id);
        // Attributes are attached before wrapping, replacing whatever list the passed object
        // carried, so the new row shows the server's current attributes.
        employeeHealthCheck.Attributes = attributes.ToList();

        // Update grid immediately with server response (optimistic update)
        AddDataItem(new EmployeeHealthCheckDataView(employeeHealthCheck));
        await NotifyDataChangedAsync();
    }
}
