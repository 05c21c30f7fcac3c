/*
 * Holds, for each responsible employee, the subordinates the server reports, in one state object
 * that is replaced on every load. LoadResponsibleEmployeesAsync fetches a responsible's
 * subordinates only once and adds them to a new copy of the collection. The getters load on demand
 * and then read from that collection. RPC failures are logged and reported as a loading error
 * instead of being thrown.
 */
using Grpc.Core;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.State.Companies.Data;
using Employee = Gallerio.Zenrinia.DomainModel.Companies.Employee2;

namespace Zenrinia.Spa.State.Companies;

public class SubordinateEmployeesStateService : LoadableStateService<SubordinateEmployeesStateService, SubordinateEmployeesStateData> {

    private readonly IEmployeeRpc _employeeRpc;

    public SubordinateEmployeesStateService(ILogger<SubordinateEmployeesStateService> logger, IEmployeeRpc employeeRpc) : base(logger) {
        _employeeRpc = employeeRpc;
    }

    protected override SubordinateEmployeesStateData CreateDefaultState() {
        // The default state holds an empty collection, so the load and lookup code below start
        // with a collection in place.
        return new SubordinateEmployeesStateData(new SubordinateEmployeesCollection());
    }

    /// <summary>
    /// Load data from server.
    /// </summary>
    public async Task LoadResponsibleEmployeesAsync(long idEmployeeResponsible) {
        NotifyStateIsLoading();

        // Carregado?
        if (State.SubordinateEmployees?.ContainsIdEmployeeKey(idEmployeeResponsible) ?? false) {
            Logger.LogInformation("Responsible employee already up to date.");
            return;
        }

        Dictionary<long, Employee>? employees = null;
        try {
            Logger.LogInformation("Loading Responsible employees.");
            // Keyed by employee Id; a duplicate Id makes ToDictionary throw, and that exception is
            // not caught below.
            employees = (await _employeeRpc.GetEmployeesForResponsibleAsync(idEmployeeResponsible, true)).ToDictionary(o => o.Id);

            // The current collection is left unchanged; the new instance with the added entry
            // becomes the new state.
            var subordinateEmployees = State.SubordinateEmployees?.AddInNewInstance(idEmployeeResponsible, employees);
            State = new SubordinateEmployeesStateData(subordinateEmployees!);
        }
        catch (RpcException e) {
            Logger.LogError(e, "Error loading responsible employees.");
            NotifyStateLoadingError(AppStrings.Error_LoadDataError);
        }
    }

    public async Task<Employee[]> GetSubordinatesAsync(long idEmployeeResponsible) {
        await LoadResponsibleEmployeesAsync(idEmployeeResponsible);

        // If loading failed, nothing is found and an empty array is returned.
        State.SubordinateEmployees!.TryGetSubordinates(idEmployeeResponsible, out var subordinateEmployees);
        return subordinateEmployees?.Values?.ToArray() ?? Array.Empty<Employee>();
    }

    public async Task<Employee[]> GetSubordinatesAsSubstituteAsync(long idResponsibleSubstituted) {
        var employees = await GetSubordinatesAsync(idResponsibleSubstituted);

        // Drops the substituted responsible from its own subordinate list.
        return employees.Where(o => o.Id != idResponsibleSubstituted)
                        .ToArray();
    }
}
