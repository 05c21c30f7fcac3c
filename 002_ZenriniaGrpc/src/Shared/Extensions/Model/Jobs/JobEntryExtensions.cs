/*
 * Builds gRPC DTOs from job entry entities by copying each field. Mapping here goes from entity to
 * DTO only, either singly or over a sequence.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Grpc.Model.Jobs;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Jobs
{
    public static class JobEntryExtensions
    {
        //Entity -> Dto
        public static JobEntryDto ToDto(this JobEntry2 entity)
        {
            var dto = new JobEntryDto();

            dto.Id = entity.Id;
            dto.IdEmployee = entity.IdEmployee;
            dto.IdJob = entity.IdJob;
            // EntryDate goes through the NoUtc timestamp helper. A null Notes becomes an empty
            // string.
            dto.EntryDate = entity.EntryDate.AsTimestampNoUtc();
            dto.Minutes = entity.Minutes;
            dto.OvertimeMinutes = entity.OvertimeMinutes;
            dto.Notes = entity.Notes ?? string.Empty;
            dto.Generated = entity.Generated;
            dto.HourlyCost = entity.HourlyCost;
            dto.TotalCost = entity.TotalCost;

            return dto;
        }

        public static IEnumerable<JobEntryDto> ToDtos(this IEnumerable<JobEntry2> entities)
        {
            // This is lazy. Entities are read and converted only when the result is enumerated.
            return entities.Select(o => o.ToDto());
        }
    }
}
