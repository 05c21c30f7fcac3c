/*
 * Declares job operations for a company: job list, get, delete and save, employee-to-job
 * associations, the jobs an employee can be assigned by default or is assigned, job entries, and
 * the company jobs configuration. It also declares a lookup of jobs for clocking that identifies
 * the employee by domain, badge and password instead of by employee id.
 */
using Gallerio.Zenrinia.Data.Jobs;
using Gallerio.Zenrinia.DomainModel.Jobs;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.Attendance.ClockingCausal.Data;
using Zenrinia.Spa.Rpc.Jobs.Data;
using Zenrinia.Spa.Rpc.Jobs.Job.Data;

namespace Zenrinia.Spa.Rpc.Jobs.Job;

public interface IJobRpc
{
    Task<IEnumerable<EmployeeJob2>> GetEmployeesJobsAssociationsAsync(long idCompany);
    Task<GetEmployeeDeafultAssignableJobsResult> GetEmployeeDeafultAssignableJobsAsync(long idEmployee);
    Task<GetEmployeeJobsResult> GetEmployeeJobsAsync(long idEmployee);
    Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Jobs.Job2>> GetJobsAsync(long idCompany);
    Task<Gallerio.Zenrinia.DomainModel.Jobs.Job2> GetJobAsync(long id);
    Task DeleteJobAsync(long id);
    Task<Gallerio.Zenrinia.DomainModel.Jobs.Job2> SaveJobAsync(Gallerio.Zenrinia.DomainModel.Jobs.Job2 entity);

    // ClockingJob
    Task<GetEmployeeJobsForClockingResult> GetEmployeeJobsForClockingAsync(long idDomain, string badge, string password);
    Task<CompanyJobsConfiguration2> GetCompanyJobsConfigurationAsync(long idCompany);
    Task<CompanyJobsConfiguration2> SaveCompanyJobsConfigurationAsync(CompanyJobsConfiguration2 companyJobsConfiguration);
    Task<IEnumerable<JobEntryInfoData>> GetJobEntriesInfoAsync(GetJobEntriesInfoArgs args);
    /// <summary>
    /// An employee's job entries are saved and deleted together in one call.
    /// </summary>
    Task SaveJobEntriesAsync(long idEmployee, IEnumerable<JobEntry2> jobEntries, IEnumerable<long> idJobEntriesToDelete);
    /// <summary>
    /// Associations change only by deleting existing ones by id and creating new EmployeeJob2
    /// records, and the signature offers no update of an existing association.
    /// </summary>
    Task SaveEmployeesJobsAssociationsAsync(long idCompany, IEnumerable<long> idEmployeesJobsToDelete, IEnumerable<EmployeeJob2> employeesJobsToCreate);
}
