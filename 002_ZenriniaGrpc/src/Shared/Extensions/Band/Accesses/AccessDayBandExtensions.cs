/*
 * Converts access day bands between the gRPC AccessDayBandDto message and the AccessDayBand2
 * domain entity, field by field, and offers list helpers that apply the single-item mappers
 * lazily. Ids are copied as they are. The two interval bounds go through AsLocalTimeNotNull on the
 * way in and AsTimestampUtc on the way out.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Zenrinia.Grpc.Model.Accesses;

namespace Zenrinia.Grpc.Shared.Extensions.Band.Accesses
{
    public static class AccessDayBandExtensions
    {
        //Dto -> Entity
        public static AccessDayBand2 ToEntity(this AccessDayBandDto dto)
        {
            var entity = new AccessDayBand2();

            entity.Id = dto.Id;
            entity.IdAccessDayModel = dto.IdAccessDayModel;
            entity.IdAccessConfiguration = dto.IdAccessConfiguration;
            // Both bounds are converted separately, and nothing here checks that BeginInterval
            // comes before EndInterval.
            entity.BeginInterval = dto.BeginInterval.AsLocalTimeNotNull();
            entity.EndInterval = dto.EndInterval.AsLocalTimeNotNull();

            return entity;
        }

        //Entity -> Dto
        public static AccessDayBandDto ToDto(this AccessDayBand2 entity)
        {
            var dto = new AccessDayBandDto();

            dto.Id = entity.Id;
            dto.IdAccessDayModel = entity.IdAccessDayModel;
            dto.IdAccessConfiguration = entity.IdAccessConfiguration;
            dto.BeginInterval = entity.BeginInterval.AsTimestampUtc();
            dto.EndInterval = entity.EndInterval.AsTimestampUtc();

            return dto;
        }

        /// <summary>
        /// The mapping is deferred, so every enumeration of the result runs ToEntity again and
        /// yields new entity instances.
        /// </summary>
        public static IEnumerable<AccessDayBand2> ToEntities(this IEnumerable<AccessDayBandDto> dtos)
        {
            return dtos.Select(o => o.ToEntity());
        }

        public static IEnumerable<AccessDayBandDto> ToDtos(this IEnumerable<AccessDayBand2> entities)
        {
            return entities.Select(o => o.ToDto());
        }
    }
}
