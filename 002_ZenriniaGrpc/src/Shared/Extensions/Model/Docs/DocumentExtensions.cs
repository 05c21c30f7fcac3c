/*
 * Converts documents between the gRPC DTO and the domain entity. Identifiers, year and month are
 * copied directly, and the document state is carried across by an explicit cast between the two
 * state enums.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Docs;
using Zenrinia.Grpc.Model.Docs;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Docs
{
    public static class DocumentExtensions
    {
        //Dto -> Entity
        public static Document2 ToEntity(this DocumentDto dto)
        {
            var entity = new Document2();

            entity.Id = dto.Id;
            entity.IdCompany = dto.IdCompany;
            entity.IdDocumentCategory = dto.IdDocumentCategory;
            entity.Year = dto.Year;
            entity.Month = dto.Month;
            // An explicit enum cast keeps the numeric value, not the member name. For example, a
            // DTO state whose value is 2 becomes the DocumentState2 member with value 2, and an
            // undefined number passes through unchanged.
            entity.State = (Gallerio.Zenrinia.DomainModel.Docs.DocumentState2)dto.State;

            return entity;
        }

        //Entity -> Dto
        public static DocumentDto ToDto(this Document2 entity)
        {
            var dto = new DocumentDto();

            dto.Id = entity.Id;
            dto.IdCompany = entity.IdCompany;
            dto.IdDocumentCategory = entity.IdDocumentCategory;
            dto.Year = entity.Year;
            dto.Month = entity.Month;
            // Because the casts work by number, the two state enums must keep matching values for
            // a round trip to land on the same member.
            dto.State = (Zenrinia.Grpc.Model.Docs.DocumentState)entity.State;

            return dto;
        }
    }
}
