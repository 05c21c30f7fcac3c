/*
 * Converts employee event categories between the gRPC DTO and the domain entity, field by field.
 * The authorization flag and the authorization text are copied as they are, and outbound strings
 * are null-guarded. Only inbound sequences have a helper.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class EmployeeEventsCategoryExtensions
    {
        //Dto -> Entity
        public static EmployeeEventsCategory2 ToEntity(this EmployeeEventsCategoryDto dto)
        {
            var entity = new EmployeeEventsCategory2();

            entity.Id = dto.Id;
            entity.IdDomain = dto.IdDomain;
            entity.IdCompaniesGroup = dto.IdCompaniesGroup;
            entity.Name = dto.Name;
            entity.OnlyAuthorizedUsers = dto.OnlyAuthorizedUsers;
            // UsersAuthorizations is moved as an opaque string with no parsing or checking in
            // either direction.
            entity.UsersAuthorizations = dto.UsersAuthorizations;

            return entity;
        }

        //Entity -> Dto
        public static EmployeeEventsCategoryDto ToDto(this EmployeeEventsCategory2 entity)
        {
            var dto = new EmployeeEventsCategoryDto();

            dto.Id = entity.Id;
            dto.IdDomain = entity.IdDomain;
            dto.IdCompaniesGroup = entity.IdCompaniesGroup;
            dto.Name = entity.Name ?? string.Empty;
            dto.OnlyAuthorizedUsers = entity.OnlyAuthorizedUsers;
            // Name and UsersAuthorizations fall back to empty strings, so a null entity value
            // returns from ToEntity as "".
            dto.UsersAuthorizations = entity.UsersAuthorizations ?? string.Empty;

            return dto;
        }

        public static IEnumerable<EmployeeEventsCategory2> ToEntities(this IEnumerable<EmployeeEventsCategoryDto> dtos)
        {
            // Deferred Select: mapping runs on enumeration and is repeated on every pass.
            return dtos.Select(o => o.ToEntity());
        }
    }
}
