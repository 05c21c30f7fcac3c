/*
 * Maps access profile week assignments between AssignedWeekModelDto and AssignedWeekModel2 in both
 * directions, copying each field unchanged, with lazy list versions of both mappers. Number, the
 * week model id and the access profile id travel together, so a round trip gives back the same
 * values.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Zenrinia.Grpc.Model.Accesses;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Accesses
{
    public static class AssignedWeekModelExtensions
    {
        //Dto -> Entity
        public static AssignedWeekModel2 ToEntity(this AssignedWeekModelDto dto)
        {
            var entity = new AssignedWeekModel2();

            entity.Id = dto.Id;
            entity.Number = dto.Number;
            entity.IdAccessWeekModel = dto.IdAccessWeekModel;
            entity.IdAccessProfile = dto.IdAccessProfile;

            return entity;
        }

        //Entity -> Dto
        public static AssignedWeekModelDto ToDto(this AssignedWeekModel2 entity)
        {
            var dto = new AssignedWeekModelDto();

            dto.Id = entity.Id;
            dto.Number = entity.Number;
            dto.IdAccessWeekModel = entity.IdAccessWeekModel;
            dto.IdAccessProfile = entity.IdAccessProfile;

            return dto;
        }

        /// <summary>
        /// Both list helpers are deferred Select calls: mapping happens during enumeration, and a
        /// null sequence throws ArgumentNullException at the call.
        /// </summary>
        public static IEnumerable<AssignedWeekModel2> ToEntities(this IEnumerable<AssignedWeekModelDto> dtos)
        {
            return dtos.Select(o => o.ToEntity());
        }

        public static IEnumerable<AssignedWeekModelDto> ToDtos(this IEnumerable<AssignedWeekModel2> entities)
        {
            return entities.Select(o => o.ToDto());
        }
    }
}
