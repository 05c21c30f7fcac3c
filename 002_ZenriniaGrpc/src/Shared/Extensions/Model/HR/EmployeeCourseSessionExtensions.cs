/*
 * Converts course sessions between the gRPC DTO and the domain entity in both directions, with
 * sequence helpers for each way. Minutes and identifiers are copied directly. The session date
 * travels through the NoUtc date helpers, and remarks are guarded against null when going out.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class EmployeeCourseSessionExtensions
    {
        //Dto -> Entity
        public static EmployeeCourseSession2 ToEntity(this EmployeeCourseSessionDto dto)
        {
            var entity = new EmployeeCourseSession2();

            entity.Id = dto.Id;
            entity.IdDomain = dto.IdDomain;
            entity.IdEmployeeCourse = dto.IdEmployeeCourse;
            entity.Minutes = dto.Minutes;
            // The inbound AsDateNoUtcNotNull pairs with AsTimestampNoUtc in ToDto. Changing one
            // side alone would break the round trip of SessionDate.
            entity.SessionDate = dto.SessionDate.AsDateNoUtcNotNull();
            entity.Remarks = dto.Remarks;

            return entity;
        }

        //Entity -> Dto
        public static EmployeeCourseSessionDto ToDto(this EmployeeCourseSession2 entity)
        {
            var dto = new EmployeeCourseSessionDto();

            dto.Id = entity.Id;
            dto.IdDomain = entity.IdDomain;
            dto.IdEmployeeCourse = entity.IdEmployeeCourse;
            dto.Minutes = entity.Minutes;
            dto.SessionDate = entity.SessionDate.AsTimestampNoUtc();
            // A null Remarks becomes an empty string on the DTO, so an entity read back through
            // ToEntity has "" instead of null.
            dto.Remarks = entity.Remarks ?? string.Empty;

            return dto;
        }

        public static IEnumerable<EmployeeCourseSession2> ToEntities(this IEnumerable<EmployeeCourseSessionDto> dtos)
        {
            // Both sequence helpers defer work until enumeration, and each pass produces new
            // objects.
            return dtos.Select(o => o.ToEntity());
        }

        public static IEnumerable<EmployeeCourseSessionDto> ToDtos(this IEnumerable<EmployeeCourseSession2> entities)
        {
            return entities.Select(o => o.ToDto());
        }
    }
}
