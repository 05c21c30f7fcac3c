/*
 * Converts employee-to-job links between the gRPC DTO and the domain entity. Each side copies only
 * the three ids, and both sequence helpers map lazily element by element.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Grpc.Model.Jobs;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Jobs
{
    public static class EmployeeJobExtensions
    {
        //Dto -> Entity
        public static EmployeeJob2 ToEntity(this EmployeeJobDto dto)
        {
            var entity = new EmployeeJob2();

            entity.Id = dto.Id;
            entity.IdEmployee = dto.IdEmployee;
            entity.IdJob = dto.IdJob;

            return entity;
        }

        //Entity -> Dto
        public static EmployeeJobDto ToDto(this EmployeeJob2 entity)
        {
            var dto = new EmployeeJobDto();

            dto.Id = entity.Id;
            dto.IdEmployee = entity.IdEmployee;
            dto.IdJob = entity.IdJob;

            return dto;
        }

        public static IEnumerable<EmployeeJob2> ToEntities(this IEnumerable<EmployeeJobDto> dtos)
        {
            // Conversion waits for enumeration, so a null element throws only when reached, since
            // ToEntity reads dto.Id.
            return dtos.Select(o => o.ToEntity());
        }

        public static IEnumerable<EmployeeJobDto> ToDtos(this IEnumerable<EmployeeJob2> entities)
        {
            // Each pass over the result builds new DTOs, and a null entities argument throws
            // ArgumentNullException immediately.
            return entities.Select(o => o.ToDto());
        }
    }
}
