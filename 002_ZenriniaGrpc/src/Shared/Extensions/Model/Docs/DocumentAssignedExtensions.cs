/*
 * Converts document assignment records between the gRPC DTO and the domain entity. Identifiers are
 * copied straight across, and both timestamps go through the shared time helpers in each
 * direction. The sequence helpers run each element through the single-item methods.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Docs;
using Zenrinia.Grpc.Model.Docs;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Docs
{
    public static class DocumentAssignedExtensions
    {
        //Dto -> Entity
        public static DocumentAssigned2 ToEntity(this DocumentAssignedDto dto)
        {
            var entity = new DocumentAssigned2();

            entity.Id = dto.Id;
            entity.IdDocument = dto.IdDocument;
            entity.IdEmployee = dto.IdEmployee;
            // Created uses the NotNull variant of the local-time helper and Viewed uses the plain
            // one. Keep each pairing in step with the matching AsTimestampUtc calls in ToDto.
            entity.Created = dto.Created.AsLocalTimeNotNull();
            entity.Viewed = dto.Viewed.AsLocalTime();

            return entity;
        }

        //Entity -> Dto
        public static DocumentAssignedDto ToDto(this DocumentAssigned2 entity)
        {
            var dto = new DocumentAssignedDto();

            dto.Id = entity.Id;
            dto.IdDocument = entity.IdDocument;
            dto.IdEmployee = entity.IdEmployee;
            dto.Created = entity.Created.AsTimestampUtc();
            dto.Viewed = entity.Viewed.AsTimestampUtc();

            return dto;
        }

        public static IEnumerable<DocumentAssigned2> ToEntities(this IEnumerable<DocumentAssignedDto> dtos)
        {
            // Select is deferred, so nothing converts until the result is enumerated. Each
            // enumeration builds fresh entities, and a null element fails only then, when dto.Id
            // is read.
            return dtos.Select(o => o.ToEntity());
        }

        public static IEnumerable<DocumentAssignedDto> ToDtos(this IEnumerable<DocumentAssigned2> entities)
        {
            // A null entities sequence makes Select throw ArgumentNullException at once rather
            // than on enumeration.
            return entities.Select(o => o.ToDto());
        }
    }
}
