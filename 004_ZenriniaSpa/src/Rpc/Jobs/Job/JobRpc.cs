/*
 * Lets callers work with job domain objects instead of a generated gRPC job-service client. Each
 * method builds one request message from its arguments and awaits a single call on the injected
 * client. Where the call returns data, the method converts the response's DTOs back into entities
 * through shared extension methods. The client is the only state kept between calls, so the
 * methods can be called in any order. Single-item lookups give null when the response holds no
 * item, and saves return what the service sends back.
 */
using Gallerio.Zenrinia.Data.Jobs;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Grpc.Services.Jobs.Job;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.Jobs;
using Zenrinia.Spa.Rpc.Attendance.ClockingCausal.Data;
using Zenrinia.Spa.Rpc.Jobs.Job.Data;
using Zenrinia.Spa.Rpc.Jobs.Data;

namespace Zenrinia.Spa.Rpc.Jobs.Job {

    public class JobRpc : IJobRpc {

        private readonly JobGrpcService.JobGrpcServiceClient _jobClient;

        public JobRpc(JobGrpcService.JobGrpcServiceClient jobClient) {
            _jobClient = jobClient;
        }

        /// <summary>
        /// Sends only the employee id, then copies the response's two lists into the result object,
        /// converting each from DTOs with the same extension.
        /// </summary>
        public async Task<GetEmployeeDeafultAssignableJobsResult> GetEmployeeDeafultAssignableJobsAsync(long idEmployee) {
            var response = await _jobClient.GetEmployeeDeafultAssignableJobsAsync(new GetEmployeeDeafultAssignableJobsRequest {
                IdEmployee = idEmployee
            });

            return new GetEmployeeDeafultAssignableJobsResult {
                Jobs = response.Jobs.ToEntities(),
                SubJobs = response.SubJobs.ToEntities()
            };
        }

        /// <summary>
        /// Returns the company's employee-to-job links from the response, converted to entities.
        /// </summary>
        public async Task<IEnumerable<EmployeeJob2>> GetEmployeesJobsAssociationsAsync(long idCompany) {
            var response = await _jobClient.GetEmployeesJobsAssociationsAsync(new GetEmployeesJobsAssociationsRequest {
                IdCompany = idCompany
            });

            return response.EmployeesJobs.ToEntities();
        }

        /// <summary>
        /// Keeps the employee's assigned jobs and the other jobs in use as two separate lists, in
        /// the form the service returns them.
        /// </summary>
        public async Task<GetEmployeeJobsResult> GetEmployeeJobsAsync(long idEmployee) {
            var response = await _jobClient.GetEmployeeJobsAsync(new GetEmployeeJobsRequest {
                IdEmployee = idEmployee
            });

            return new GetEmployeeJobsResult {
                AssignedJobs = response.AssignedJobs.ToEntities(),
                OtherJobsInUse = response.OtherJobsInUse.ToEntities()
            };
        }

        public async Task<IEnumerable<Job2>> GetJobsAsync(long idCompany) {
            var response = await _jobClient.GetJobsAsync(new GetJobsRequest {
                IdCompany = idCompany
            });

            // Unlike the other list methods, this converts item by item and materializes an array,
            // so the whole result is built before returning and can be enumerated repeatedly
            // without converting again.
            return response.Jobs.Select(o => o.ToEntity()).ToArray();
        }

        public async Task<Job2?> GetJobAsync(long id) {
            var response = await _jobClient.GetJobAsync(new GetJobRequest {
                Id = id
            });

            // The null-conditional makes a response without a job come back as null instead of
            // reaching ToEntity.
            return response.Job?.ToEntity();
        }

        public async Task DeleteJobAsync(long id) {
            await _jobClient.DeleteJobAsync(new DeleteJobRequest {
                Id = id
            });
        }

        public async Task<Job2> SaveJobAsync(Job2 entity) {
            var response = await _jobClient.SaveJobAsync(new SaveJobRequest {
                Job = entity.ToDto()
            });

            // The result is converted from the response's job, not from the entity that was passed
            // in.
            return response.Job.ToEntity();
        }

        public async Task<GetEmployeeJobsForClockingResult> GetEmployeeJobsForClockingAsync(long idDomain,
                                                                                            string badge,
                                                                                            string password) {
            // The domain id, badge and password go in one request.
            var response = await _jobClient.GetEmployeeJobsForClockingAsync(new GetEmployeeJobsForClockingRequest {
                IdDomain = idDomain,
                Badge = badge,
                Password = password,
            });

            // The two authentication flags are copied unchanged next to the job list, so callers
            // read the outcome of the credential check from the result.
            return new GetEmployeeJobsForClockingResult {
                Jobs = response.Jobs.ToEntities(),
                AuthenticationFailed = response.AuthenticationFailed,
                PasswordExpired = response.PasswordExpired
            };
        }

        public async Task<CompanyJobsConfiguration2?> GetCompanyJobsConfigurationAsync(long idCompany) {
            var response = await _jobClient.GetCompanyJobsConfigurationAsync(new GetCompanyJobsConfigurationRequest {
                IdCompany = idCompany
            });

            // Null when the response carries no configuration for the company.
            return response.CompanyJobsConfiguration?.ToEntity();
        }

        public async Task<CompanyJobsConfiguration2> SaveCompanyJobsConfigurationAsync(CompanyJobsConfiguration2 companyJobsConfiguration) {
            var response = await _jobClient.SaveCompanyJobsConfigurationAsync(new SaveCompanyJobsConfigurationRequest {
                CompanyJobsConfiguration = companyJobsConfiguration.ToDto()
            });

            // The returned configuration comes from the service response, not from the argument.
            return response.CompanyJobsConfiguration.ToEntity();
        }

        public async Task<IEnumerable<JobEntryInfoData>> GetJobEntriesInfoAsync(GetJobEntriesInfoArgs args) {
            // Scalar options are copied straight across, and both dates go through
            // AsTimestampNoUtc. The TimeFormat cast converts by numeric value, so both enums must
            // keep the same number for each member.
            var request = new GetJobEntriesInfoRequest {
                FromDate = args.FromDate.AsTimestampNoUtc(),
                IdCompany = args.IdCompany,
                IncludeClosedJobs = args.IncludeClosedJobs,
                TimeFormat = (Zenrinia.Grpc.Shared.TimeFormat)args.TimeFormat,
                ToDate = args.ToDate.AsTimestampNoUtc(),
                WithGeneratedValue = args.WithGeneratedValue
            };

            // A filter is added only when it is non-null and has items. For example, null makes
            // ?.Any() yield null and ?? turns that into false, while an empty list gives false
            // directly, so either way the request's repeated field stays empty.
            if (args.IdJobFilter?.Any() ?? false) {
                request.IdJobFilter.AddRange(args.IdJobFilter!);
            }

            if (args.IdCustomerFilter?.Any() ?? false) {
                request.IdCustomerFilter.AddRange(args.IdCustomerFilter!);
            }

            if (args.IdCustomer2Filter?.Any() ?? false) {
                request.IdCustomer2Filter.AddRange(args.IdCustomer2Filter!);
            }

            // Employee ids are added without the check applied to the three filters.
            request.IdEmployees.AddRange(args.IdEmployees);

            var response = await _jobClient.GetJobEntriesInfoAsync(request);

            return response.EntriesInfo.ToEntities();
        }

        public async Task SaveJobEntriesAsync(long idEmployee,
                                              IEnumerable<JobEntry2> jobEntries,
                                              IEnumerable<long> idJobEntriesToDelete) {
            var request = new SaveJobEntriesRequest {
                IdEmployee = idEmployee
            };

            // Entries to save and ids to delete travel in the same request, so both changes go to
            // the service in a single call.
            request.JobEntries.AddRange(jobEntries.ToDtos());
            request.IdJobEntriesToDelete.AddRange(idJobEntriesToDelete);

            await _jobClient.SaveJobEntriesAsync(request);
        }

        public async Task SaveEmployeesJobsAssociationsAsync(long idCompany, 
                                                             IEnumerable<long> idEmployeesJobsToDelete, 
                                                             IEnumerable<EmployeeJob2> employeesJobsToCreate) {

            var request = new SaveEmployeesJobsAssociationsRequest {
                IdCompany = idCompany
            };

            // Link ids to delete and new links to create share one request and are sent in a
            // single call.
            request.IdToDelete.AddRange(idEmployeesJobsToDelete);
            request.ToCreate.AddRange(employeesJobsToCreate.ToDtos());

            await _jobClient.SaveEmployeesJobsAssociationsAsync(request);
        }
    }
}
