/*
 * Handles timetable groups and their items over one gRPC client. Groups are listed per companies
 * group or read by id, and items are read separately by group id. Save sends the group DTO and the
 * item DTOs in one request and returns the group converted from the reply. The list of groups is
 * mapped one element at a time with ToEntity and copied into an array. Items are converted with
 * ToEntities. The single read returns null when the reply carries no group.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Services.Timetables.TimetablesGroup;
using Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

namespace Zenrinia.Spa.Rpc.Timetables.TimetablesGroup
{
    public class TimetablesGroupRpc : ITimetablesGroupRpc
    {
        private readonly TimetablesGroupGrpcService.TimetablesGroupGrpcServiceClient _timetablesGroupClient;

        public TimetablesGroupRpc(
                TimetablesGroupGrpcService.TimetablesGroupGrpcServiceClient timetablesGroupClient)
        {
            _timetablesGroupClient = timetablesGroupClient;
        }

        /// <summary>
        /// Calls the service's DeleteTimetablesGroupAsync; the reply is discarded, and a failed
        /// call surfaces as an exception from the await.
        /// </summary>
        public async Task DeleteTimetableGroupAsync(long id)
        {
            await _timetablesGroupClient.DeleteTimetablesGroupAsync(
                new DeleteTimetablesGroupRequest
                {
                    Id = id
                });
        }

        public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Timetables.TimetablesGroup2>> GetTimetablesGroupsAsync(long idCompaniesGroup)
        {
            // Only the reply's TimetablesGroups list is kept for conversion.
            var timetablesGroupsResult = (await _timetablesGroupClient.GetTimetablesGroupsAsync(
                                                 new GetTimetablesGroupsRequest
                                                 {
                                                         IdCompaniesGroup = idCompaniesGroup
                                                 })).TimetablesGroups;

            // Select applies ToEntity to each DTO, and ToArray runs it at once, so the caller gets
            // an array that has already been filled.
            return timetablesGroupsResult.Select(o => o.ToEntity()).ToArray();
        }

        public async Task<Gallerio.Zenrinia.DomainModel.Timetables.TimetablesGroup2> GetTimetablesGroupAsync(long id)
        {
            // ?. gives null when the reply's TimetablesGroup message is unset, instead of calling
            // ToEntity.
            return (await _timetablesGroupClient.GetTimetablesGroupAsync(
                        new GetTimetablesGroupRequest
                        {
                                Id = id
                        })).TimetablesGroup?.ToEntity();
        }

        public async Task<IEnumerable<TimetablesGroupItem2>> GetTimetablesGroupItemsAsync(long idTimetablesGroup)
        {
            // Items are read by the group id in their own call and converted in one ToEntities
            // step.
            return (await _timetablesGroupClient.GetTimetablesGroupItemsAsync(
                        new GetTimetablesGroupItemsRequest
                        {
                                IdTimetablesGroup = idTimetablesGroup
                        })).Items.ToEntities();
        }

        public async Task<Gallerio.Zenrinia.DomainModel.Timetables.TimetablesGroup2> SaveTimetableGroupAsync(Gallerio.Zenrinia.DomainModel.Timetables.TimetablesGroup2 timetablesGroup,
                                                                   IEnumerable<TimetablesGroupItem2> groupItems)
        {
            // GroupItems = { ... } appends each item DTO through RepeatedField's Add(IEnumerable)
            // overload, and only the reply's TimetablesGroup is kept.
            var resultTimetablesGroup = (await _timetablesGroupClient.SaveTimetablesGroupAsync(
                                                 new SaveTimetablesGroupRequest
                                                 {
                                                         TimetablesGroup = timetablesGroup.ToDto(),
                                                         GroupItems = { groupItems.ToDtos() }
                                                 })).TimetablesGroup;

            // The result is built from the reply's group and not from the timetablesGroup
            // argument.
            return resultTimetablesGroup.ToEntity();
        }
    }
}
