/*
 * Builds TaskUserInfo entities from gRPC TaskUserInfoDto messages, either one at a time or as a
 * lazily mapped sequence; there is no reverse mapping.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Dto.Application;
using Zenrinia.Grpc.Model.Application;

namespace Zenrinia.Grpc.Shared.Extensions.Dto.Application
{
    public static class TaskUserInfoExtensions
    {
        //Dto -> Entity
        public static TaskUserInfo ToEntity(this TaskUserInfoDto dto)
        {
            var entity = new TaskUserInfo();

            entity.Id = dto.Id;
            entity.Ticket = dto.Ticket;
            entity.Description = dto.Description;
            // Type and TaskState are cast by numeric value, so a message value with no matching
            // member becomes an unnamed enum value instead of failing.
            entity.Type = (Gallerio.Zenrinia.DomainModel.Application.TaskType2)dto.Type;
            entity.SubType = dto.SubType;
            entity.TaskState = (Gallerio.Zenrinia.DomainModel.Application.TaskState2)dto.TaskState;
            entity.CreationTime = dto.CreationTime.AsLocalTimeNotNull();

            return entity;
        }

        public static IEnumerable<TaskUserInfo> ToEntities(this IEnumerable<TaskUserInfoDto> dtos)
        {
            return dtos.Select(o => o.ToEntity());
        }
    }
}
