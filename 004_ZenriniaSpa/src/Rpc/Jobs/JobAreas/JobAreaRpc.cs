/*
 * Lets callers work with job-area domain objects instead of the generated gRPC client. Each method
 * wraps its argument in one request, awaits a single client call and converts any returned DTOs
 * into JobArea2 entities. No state is kept besides the injected client.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;

using Zenrinia.Grpc.Services.Jobs.JobArea;
using Zenrinia.Grpc.Shared.Extensions.Model.Jobs;

namespace Zenrinia.Spa.Rpc.Jobs.JobAreas {

    public class JobAreaRpc : IJobAreaRpc {

        private readonly JobAreaGrpcService.JobAreaGrpcServiceClient _jobAreaClient;

        public JobAreaRpc(JobAreaGrpcService.JobAreaGrpcServiceClient jobAreaClient) {
            _jobAreaClient = jobAreaClient;
        }

        public async Task<IEnumerable<JobArea2>> GetJobAreasAsync(long idCompany) {
            var response = await _jobAreaClient.GetJobAreasAsync(new GetJobAreasRequest {
                IdCompany = idCompany
            });

            return response.JobAreas.ToEntities();
        }

        public async Task<JobArea2?> GetJobAreaAsync(long id) {
            var response = await _jobAreaClient.GetJobAreaAsync(new GetJobAreaRequest {
                Id = id
            });

            // A response without a job area yields null rather than an entity.
            return response.JobArea?.ToEntity();
        }

        public async Task DeleteJobAreaAsync(long id) {
            await _jobAreaClient.DeleteJobAreaAsync(new DeleteJobAreaRequest {
                Id = id
            });
        }

        public async Task<JobArea2> SaveJobAreaAsync(JobArea2 entity) {
            var response = await _jobAreaClient.SaveJobAreaAsync(new SaveJobAreaRequest {
                JobArea = entity.ToDto()
            });

            // The returned area comes from the service response, not from the entity passed in.
            return response.JobArea.ToEntity();
        }
    }
}
