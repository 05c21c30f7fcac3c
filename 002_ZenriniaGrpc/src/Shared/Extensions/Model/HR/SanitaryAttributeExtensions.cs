/*
 * Converts sanitary attributes between the gRPC DTO and the domain entity. The DTO carries the
 * attribute type as a plain int, while the entity uses the SanitaryAttributeType enum. Inbound
 * sequences convert lazily.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class SanitaryAttributeExtensions
    {
        //Dto -> Entity
        public static SanitaryAttribute2 ToEntity(this SanitaryAttributeDto dto)
        {
            var entity = new SanitaryAttribute2();

            entity.Id = dto.Id;
            entity.Name = dto.Name;
            entity.IdCompaniesGroup = dto.IdCompaniesGroup;
            entity.IdDomain = dto.IdDomain;
            // Casting an int to the enum does not check the value. For example, an int with no
            // matching member is stored as that undefined number.
            entity.AttributeType = (Gallerio.Zenrinia.DomainModel.HR.SanitaryAttributeType)dto.AttributeType;

            return entity;
        }

        //Entity -> Dto
        public static SanitaryAttributeDto ToDto(this SanitaryAttribute2 entity)
        {
            var dto = new SanitaryAttributeDto();

            dto.Id = entity.Id;
            dto.Name = entity.Name ?? string.Empty;
            dto.IdCompaniesGroup = entity.IdCompaniesGroup;
            dto.IdDomain = entity.IdDomain;
            // The (int) cast sends the enum's underlying number, so renumbering
            // SanitaryAttributeType changes what clients receive.
            dto.AttributeType = (int)entity.AttributeType;

            return dto;
        }

        public static IEnumerable<SanitaryAttribute2> ToEntities(this IEnumerable<SanitaryAttributeDto> dtos)
        {
            return dtos.Select(o => o.ToEntity());
        }
    }
}
