/*
 * Moves qualifications between Qualification2 and QualificationDto, copying Id, IdCompaniesGroup,
 * Code and Name. Only the DTO side replaces null strings with empty ones.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Model.Companies;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Companies
{
    public static class QualificationExtensions
    {
        //Dto -> Entity
        public static Qualification2 ToEntity(this QualificationDto dto)
        {
            // Builds a new entity on every call; a null dto throws NullReferenceException.
            var entity = new Qualification2();

            entity.Id = dto.Id;
            entity.IdCompaniesGroup = dto.IdCompaniesGroup;
            entity.Code = dto.Code;
            entity.Name = dto.Name;

            return entity;
        }

        //Entity -> Dto
        public static QualificationDto ToDto(this Qualification2 entity)
        {
            var dto = new QualificationDto();

            dto.Id = entity.Id;
            dto.IdCompaniesGroup = entity.IdCompaniesGroup;
            // A null Code or Name becomes string.Empty.
            dto.Code = entity.Code ?? string.Empty;
            dto.Name = entity.Name ?? string.Empty;

            return dto;
        }

        public static IEnumerable<Qualification2> ToEntities(this IEnumerable<QualificationDto> dtos)
        {
            // Mapping is lazy: each enumeration maps the DTOs again into new entities.
            return dtos.Select(o => o.ToEntity());
        }
    }
}
