/*
 * Forwards access profile operations to the profile gRPC service, converting between its messages
 * and the AccessProfile2 and AssignedWeekModel2 domain types. Assigned week models are fetched
 * separately by profile id, and saving sends a profile together with its assigned week models in
 * one request. Each method awaits a single unary call, and the injected client is the only shared
 * state.
 */
using Gallerio.Zenrinia.DomainModel.Accesses;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Grpc.Services.Accesses.AccessProfile;
using Zenrinia.Grpc.Shared.Extensions.Band.Accesses;
using Zenrinia.Grpc.Shared.Extensions.Model.Accesses;

namespace Zenrinia.Spa.Rpc.Accesses.AccessProfile
{
    public class AccessProfileRpc : IAccessProfileRpc
    {
        private readonly AccessProfileGrpcService.AccessProfileGrpcServiceClient _accessProfileClient;

        public AccessProfileRpc(AccessProfileGrpcService.AccessProfileGrpcServiceClient accessProfileClient)
        {
            _accessProfileClient = accessProfileClient;
        }

        public async Task DeleteAccessProfileAsync(long id)
        {
            await _accessProfileClient.DeleteAccessProfileAsync(new DeleteAccessProfileRequest { Id = id });
        }

        public async Task<IEnumerable<AssignedWeekModel2>> GetAssignedWeekModelsAsync(long idAccessProfile)
        {
            // Assignments are requested per access profile id, not per company, so this returns
            // only the week models attached to one profile.
            var result = await _accessProfileClient.GetAssignedWeekModelsAsync(new GetAssignedWeekModelsRequest { IdAccessProfile = idAccessProfile });

            return result.AssignedWeekModels.ToEntities();
        }

        public async Task<IEnumerable<AccessProfile2>> GetAccessProfilesAsync(long idCompany)
        {
            var result = await _accessProfileClient.GetAccessProfilesAsync(new GetAccessProfilesRequest { IdCompany = idCompany });

            return result.AccessProfiles.ToEntities();
        }

        public async Task<AccessProfile2> GetAccessProfileAsync(long id)
        {
            var result = await _accessProfileClient.GetAccessProfileAsync(new GetAccessProfileRequest { Id = id });

            // A reply whose profile field is unset gives null here, so callers must handle a
            // missing profile.
            return result.AccessProfile?.ToEntity();
        }

        public async Task<AccessProfile2> SaveAccessProfileAsync(AccessProfile2 entity, IEnumerable<AssignedWeekModel2> assignedWeekModels)
        {
            // The profile goes into the request before its assignments, which are attached to the
            // same message.
            var request = new SaveAccessProfileRequest { AccessProfile = entity.ToDto() };
            // The repeated field already exists on the new request and cannot be assigned, so the
            // converted assignments are appended; an empty sequence sends the profile with no
            // assigned week models.
            request.AssignedWeekModels.AddRange(assignedWeekModels.ToDtos());

            var result = await _accessProfileClient.SaveAccessProfileAsync(request);

            return result.AccessProfile.ToEntity();
        }
    }
}
