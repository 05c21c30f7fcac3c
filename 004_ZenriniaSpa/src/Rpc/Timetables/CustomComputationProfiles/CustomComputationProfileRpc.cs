/*
 * Handles custom computation profiles and their items over one gRPC client. Profiles are listed
 * per companies group and read by id. Their items are read separately by profile id. Save sends a
 * profile together with its items in one request and returns the profile rebuilt from the reply.
 * Lists are converted either with ToEntities or by mapping each element with ToEntity and copying
 * the results into an array. The single read returns null when the reply has no profile.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Services.Timetables.CustomComputationProfile;
using Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

namespace Zenrinia.Spa.Rpc.Timetables.CustomComputationProfiles {
    public class CustomComputationProfileRpc : ICustomComputationProfileRpc {
        private readonly CustomComputationProfileGrpcService.CustomComputationProfileGrpcServiceClient
                _customComputationProfileClient;

        public CustomComputationProfileRpc(
                CustomComputationProfileGrpcService.CustomComputationProfileGrpcServiceClient
                        customComputationProfileClient) {
            _customComputationProfileClient = customComputationProfileClient;
        }

        /// <summary>
        /// The reply is ignored; a failure of the call appears as an exception from this await.
        /// </summary>
        public async Task DeleteCustomComputationProfileAsync(long id) {
            await _customComputationProfileClient.DeleteCustomComputationProfileAsync(
                    new DeleteCustomComputationProfileRequest {
                            Id = id
                    });
        }

        /// <summary>
        /// Items come from their own call keyed by the profile id, so they are loaded separately
        /// from the profile.
        /// </summary>
        public async Task<IEnumerable<CustomComputationProfileItem>?> GetCustomComputationProfileItemsAsync(
                long idCustomComputationProfile) {
            return (await _customComputationProfileClient.GetCustomComputationProfileItemsAsync(
                    new GetCustomComputationProfileItemsRequest {
                            IdCustomComputationProfile = idCustomComputationProfile
                    })).Items.ToEntities();
        }

        public async Task<IEnumerable<CustomComputationProfile>?> GetCustomComputationProfilesAsync(
                long idCompaniesGroup) {
            var customComputationProfilesResult =
                    (await _customComputationProfileClient.GetCustomComputationProfilesAsync(
                            new GetCustomComputationProfilesRequest {
                                    IdCompaniesGroup = idCompaniesGroup
                            })).CustomComputationProfiles;

            // Each DTO is mapped with ToEntity, and ToArray runs that mapping once, so later
            // enumerations of the result reuse the array and do not convert again.
            return customComputationProfilesResult.Select(o => o.ToEntity()).ToArray();
        }

        public async Task<CustomComputationProfile?> GetCustomComputationProfileAsync(long id) {
            // ?. returns null when the reply's CustomComputationProfile is unset, instead of
            // calling ToEntity on it.
            return (await _customComputationProfileClient.GetCustomComputationProfileAsync(
                    new GetCustomComputationProfileRequest {
                            Id = id
                    })).CustomComputationProfile?.ToEntity();
        }


        /// <summary>
        /// The profile and its items go out in one request, so the items passed here make up the
        /// full set sent with that profile.
        /// </summary>
        public async Task<CustomComputationProfile?> SaveCustomComputationProfileAsync(
                CustomComputationProfile customComputationProfile,
                IEnumerable<CustomComputationProfileItem> items) {
            // Items = { ... } calls RepeatedField's Add(IEnumerable) overload, which appends every
            // converted item DTO to the read-only repeated field.
            return (await _customComputationProfileClient.SaveCustomComputationProfileAsync(
                    new SaveCustomComputationProfileRequest {
                            CustomComputationProfile = customComputationProfile.ToDto(), Items = {
                                    items.ToDtos()
                            }
                    })).CustomComputationProfile.ToEntity();
        }
    }
}
