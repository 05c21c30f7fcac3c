/*
 * Holds the employees of one company as loadable state keyed by id, and replaces that state whole
 * on each load. LoadEmployeesAsync fetches over RPC, swaps in a new state and notifies listeners.
 * An RPC failure is logged and reported as a loading error, and the previous state stays.
 */
using Grpc.Core;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.State.Companies.Data;

namespace Zenrinia.Spa.State.Companies
{
    public class EmployeesStateService : LoadableStateService<EmployeesStateService, EmployeesStateData>
    {
        private readonly IEmployeeRpc _employeeRpc;

        public EmployeesStateService(
           ILogger<EmployeesStateService> logger,
           IEmployeeRpc employeeRpc) : base(logger)
        {
            _employeeRpc = employeeRpc;
        }

        protected override EmployeesStateData CreateDefaultState()
        {
            // The starting state has a default company id and an empty map.
            return new EmployeesStateData(default, new Dictionary<long, Employee2>());
        }

        public async Task LoadEmployeesAsync(long idCompany)
        {
            try
            {
                var newEmployees = await _employeeRpc.GetEmployeesAsync(idCompany);

                // ToDictionary throws on duplicate employee ids, and that exception is not an
                // RpcException, so it is not handled here.
                State = new EmployeesStateData(idCompany, newEmployees.ToDictionary(o => o.Id));

                NotifyStateChanged();
            }
            catch (RpcException ex)
            {
                Logger.LogError(ex, "Error loading employee categories.");
                // The previous State is left as is; listeners receive the localized load-error
                // message.
                NotifyStateLoadingError(AppStrings.Error_LoadDataError);
            }
        }
    }
}
