/*
 * Handles time profiles and their items over one gRPC client. Each method builds a one-field
 * request, awaits the call and maps a single member of the reply. Items are fetched by profile id,
 * apart from the profile itself. Save sends the profile DTO and the item DTOs in one request and
 * returns the profile taken from the reply.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Services.Timetables.TimeProfile;
using Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

namespace Zenrinia.Spa.Rpc.Timetables.TimeProfile {
    public class TimeProfileRpc : ITimeProfileRpc {
        private readonly TimeProfileGrpcService.TimeProfileGrpcServiceClient _timeProfileClient;

        public TimeProfileRpc(TimeProfileGrpcService.TimeProfileGrpcServiceClient timeProfileClient) {
            _timeProfileClient = timeProfileClient;
        }

        /// <summary>
        /// The reply is discarded; a failed call is raised as an exception when awaited.
        /// </summary>
        public async Task DeleteTimeProfileAsync(long id) {
            await _timeProfileClient.DeleteTimeProfileAsync(
                    new DeleteTimeProfileRequest {Id = id});
        }

        public async Task<IEnumerable<TimeProfileItem2>?> GetTimeProfileItemsAsync(long idTimeProfile) {
            // Only the reply's Items field is converted, with ToEntities.
            return (await _timeProfileClient.GetTimeProfileItemsAsync(
                    new GetTimeProfileItemsRequest {IdTimeProfile = idTimeProfile})).Items.ToEntities();
        }

        public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Timetables.TimeProfile2>?> GetTimeProfilesAsync(
                long idCompaniesGroup) {
            return (await _timeProfileClient.GetTimeProfilesAsync(
                    new GetTimeProfilesRequest {IdCompaniesGroup = idCompaniesGroup})).TimeProfiles.ToEntities();
        }

        public async Task<Gallerio.Zenrinia.DomainModel.Timetables.TimeProfile2?> GetTimeProfileAsync(long id) {
            // When the reply has no TimeProfile message, ?. makes the result null instead of
            // calling ToEntity.
            return (await _timeProfileClient.GetTimeProfileAsync(
                    new GetTimeProfileRequest {Id = id})).TimeProfile?.ToEntity();
        }

        public async Task<Gallerio.Zenrinia.DomainModel.Timetables.TimeProfile2> SaveTimeProfileAsync(
                Gallerio.Zenrinia.DomainModel.Timetables.TimeProfile2 timeProfile,
                IEnumerable<TimeProfileItem2> profileItems) {
            // The ProfileItems = { ... } initializer appends every converted item through
            // RepeatedField's Add(IEnumerable) overload. The returned profile comes from the
            // reply, not from the timeProfile argument.
            return (await _timeProfileClient.SaveTimeProfileAsync(
                    new SaveTimeProfileRequest {
                            TimeProfile = timeProfile.ToDto(), ProfileItems = {
                                    profileItems.ToDtos()
                            }
                    })).TimeProfile.ToEntity();
        }
    }
}
