/*
 * Declares employee health check operations. They cover bulk assignment of one model and attribute
 * set to many employees, listing, info queries, attribute reads, deletion, and saving with an
 * optional id of a health check to renew.
 */
using Gallerio.Zenrinia.Data.HR;
using Gallerio.Zenrinia.DomainModel.HR;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.HR.Data;

namespace Zenrinia.Spa.Rpc.HR.EmployeeHealthChecks;

public interface IEmployeeHealthCheckRpc
{
    Task<IEnumerable<EmployeeHealthCheck2>> AssignEmployeesHealthChecksAsync(IEnumerable<long> idEmployees, EmployeeHealthCheck2 healthCheckModel, IEnumerable<EmployeeHealthCheckAttribute2> attributeModels);
    /// <summary>
    /// This list is keyed by idCompaniesGroup, while the course contract lists courses per
    /// employee.
    /// </summary>
    Task<IEnumerable<EmployeeHealthCheck2>> GetEmployeeHealthChecksAsync(long idCompaniesGroup);
    Task<EmployeeHealthCheck2> GetEmployeeHealthCheckAsync(long id);
    Task<IEnumerable<EmployeeHealthCheckInfoData>> GetEmployeeHealthChecksInfoAsync(GetEmployeeHealthChecksInfoArgs args);
    Task<IEnumerable<EmployeeHealthCheckAttribute2>> GetEmployeeHealthCheckAttributesAsync(long idEmployeeHealthCheck);
    Task DeleteEmployeeHealthCheckAsync(long id);
    Task<EmployeeHealthCheck2> SaveEmployeeHealthCheckAsync(EmployeeHealthCheck2 course, IEnumerable<EmployeeHealthCheckAttribute2> attributes, long? idEmployeeHealthCheckToRenew);
}
