/*
 * Fetches employee history records and per-company employee periods through the generated gRPC
 * client. Histories are mapped to EmployeeHistory2 through the shared extensions. Periods are
 * projected by hand into EmployeePeriodDTO records using the date helpers from the shared
 * extensions namespace.
 */
using Gallerio.Zenrinia.Dto.Company;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Services.Companies.EmployeeHistory;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.Companies;
using static Zenrinia.Grpc.Services.Companies.EmployeeHistory.EmployeeHistoryGrpcService;

namespace Zenrinia.Spa.Rpc.Companies.EmployeeHistory {
    public class EmployeeHistoryRpc : IEmployeeHistoryRpc {
        readonly EmployeeHistoryGrpcServiceClient _employeeHistoryClient;

        public EmployeeHistoryRpc(EmployeeHistoryGrpcServiceClient employeeHistoryClient) {
            _employeeHistoryClient = employeeHistoryClient;
        }

        public async Task<IEnumerable<EmployeeHistory2>> GetEmployeeHistoriesAsync(long idEmployee) {
            var response = await _employeeHistoryClient.GetEmployeeHistoriesAsync(new GetEmployeeHistoriesRequest { IdEmployee = idEmployee });
            return response.EmployeeHistories.ToEntities();
        }

        /// <summary>
        /// Calls the plural GetEmployeesPeriods service method and builds one EmployeePeriodDTO per
        /// returned period.
        /// </summary>
        public async Task<IEnumerable<EmployeePeriodDTO>> GetEmployeePeriodsAsync(long idCompany) {
            var response = await _employeeHistoryClient.GetEmployeesPeriodsAsync(new GetEmployeesPeriodsRequest() { IdCompany = idCompany });
            // The start date goes through the not-null conversion, while a missing end date stays
            // null through the null-conditional. ToArray materializes the projection, so
            // enumerating the result again does not repeat the conversion.
            return response.EmployeePeriods.Select(
                o => new EmployeePeriodDTO(
                    o.IdEmployee,
                    o.StartDate.AsDateNoUtcNotNull(),
                    o.EndDate?.AsDateNoUtc())).ToArray();
        }
    }
}
