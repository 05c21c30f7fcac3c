 /*
  * Lets callers work with job-type domain objects instead of the generated gRPC client. Each
  * method sends one request built from its argument and converts the response's DTOs into JobType2
  * entities where there is data to return. The injected client is the only state, so calls are
  * independent of one another.
  */
 using Zenrinia.Grpc.Services.Jobs.JobType;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Grpc.Shared.Extensions.Model.Jobs;

namespace Zenrinia.Spa.Rpc.Jobs.JobTypes {

    public class JobTypeRpc : IJobTypeRpc {

        private readonly JobTypeGrpcService.JobTypeGrpcServiceClient _jobTypeClient;

        public JobTypeRpc(JobTypeGrpcService.JobTypeGrpcServiceClient jobTypeClient) {
            _jobTypeClient = jobTypeClient;
        }

        public async Task<IEnumerable<JobType2>> GetJobTypesAsync(long idCompany) {
            var response = await _jobTypeClient.GetJobTypesAsync(new GetJobTypesRequest {
                IdCompany = idCompany
            });

            return response.JobTypes.ToEntities();
        }

        public async Task<JobType2?> GetJobTypeAsync(long id) {
            var response = await _jobTypeClient.GetJobTypeAsync(new GetJobTypeRequest {
                Id = id
            });

            // Null when the response holds no job type for the id.
            return response.JobType?.ToEntity();
        }

        public async Task DeleteJobTypeAsync(long id) {
            await _jobTypeClient.DeleteJobTypeAsync(new DeleteJobTypeRequest {
                Id = id
            });
        }

        public async Task<JobType2> SaveJobTypeAsync(JobType2 entity) {
            var response = await _jobTypeClient.SaveJobTypeAsync(new SaveJobTypeRequest {
                JobType = entity.ToDto()
            });

            // The caller gets the job type as the service returned it, converted back into an
            // entity.
            return response.JobType.ToEntity();
        }
    }
}
