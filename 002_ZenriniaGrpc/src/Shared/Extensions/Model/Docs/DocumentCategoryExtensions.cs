/*
 * Maps document categories between the gRPC DTO and the domain entity, copying identifiers and
 * text fields one to one. Only the DTO direction guards strings against null. Sequences convert
 * only inbound, through ToEntity.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Docs;
using Zenrinia.Grpc.Model.Docs;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Docs
{
    public static class DocumentCategoryExtensions
    {
        //Dto -> Entity
        public static DocumentCategory2 ToEntity(this DocumentCategoryDto dto)
        {
            var entity = new DocumentCategory2();

            entity.Id = dto.Id;
            entity.IdCompaniesGroup = dto.IdCompaniesGroup;
            entity.IdCompany = dto.IdCompany;
            // Text fields are copied as they arrive. A null Name on an entity becomes an empty
            // string in ToDto, and converting back keeps it empty rather than null.
            entity.Name = dto.Name;
            entity.Pattern = dto.Pattern;
            entity.IdDocumentRulesToApply = dto.IdDocumentRulesToApply;

            return entity;
        }

        //Entity -> Dto
        public static DocumentCategoryDto ToDto(this DocumentCategory2 entity)
        {
            var dto = new DocumentCategoryDto();

            dto.Id = entity.Id;
            dto.IdCompaniesGroup = entity.IdCompaniesGroup;
            dto.IdCompany = entity.IdCompany;
            // The coalescing means the DTO never receives a null for these three strings.
            dto.Name = entity.Name ?? string.Empty;
            dto.Pattern = entity.Pattern ?? string.Empty;
            dto.IdDocumentRulesToApply = entity.IdDocumentRulesToApply ?? string.Empty;

            return dto;
        }

        public static IEnumerable<DocumentCategory2> ToEntities(this IEnumerable<DocumentCategoryDto> dtos)
        {
            // The conversion is lazy. Enumerating the result twice runs ToEntity twice and yields
            // distinct entity objects.
            return dtos.Select(o => o.ToEntity());
        }
    }
}
