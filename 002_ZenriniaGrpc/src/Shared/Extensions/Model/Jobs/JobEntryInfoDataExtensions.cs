/*
 * Converts job time entries between the gRPC JobEntryInfoDto and the JobEntryInfoData record using
 * object initializers. Approval actor and approval state are ints on the DTO and enums on the
 * entity, converted by numeric casts. EntryDate is read with ToDateTime on the way in but written
 * with AsTimestampNoUtc on the way out, so the two directions use different date conversions.
 * Cost, minutes, overtime, notes, month and year are copied unchanged. The DTO and enum types are
 * fully qualified because only the data namespace is imported.
 */
using Gallerio.Zenrinia.Data.Jobs;
using System.Collections.Generic;
using System.Linq;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Jobs
{
    public static class JobEntryInfoDataExtensions
    {
        //Dto -> Entity
        public static JobEntryInfoData ToEntity(this Zenrinia.Grpc.Model.Jobs.JobEntryInfoDto dto)
        {
            return new JobEntryInfoData
            {
                ApprovalActor = (Gallerio.Zenrinia.DomainModel.Jobs.JobApprovalActor)dto.ApprovalActor,
                ApprovalState = (Gallerio.Zenrinia.DomainModel.Jobs.JobApprovalState2)dto.ApprovalState,
                EntryDate = dto.EntryDate.ToDateTime(),
                HourlyCost = dto.HourlyCost,
                Id = dto.Id,
                IdCustomer = dto.IdCustomer,
                IdEmployee = dto.IdEmployee,
                IdJob = dto.IdJob,
                IdJobArea = dto.IdJobArea,
                IdJobType = dto.IdJobType,
                IdSecondaryCustomer = dto.IdSecondaryCustomer,
                JobValue = dto.JobValue,
                Minutes = dto.Minutes,
                Month = dto.Month,
                Notes = dto.Notes,
                OvertimeMinutes = dto.OvertimeMinutes,
                OvertimeTime = dto.OvertimeTime,
                Time = dto.Time,
                TotalCost = dto.TotalCost,
                Year = dto.Year
            };
        }

        //Entity -> Dto
        public static Zenrinia.Grpc.Model.Jobs.JobEntryInfoDto ToDto(this JobEntryInfoData entity)
        {
            // Notes is not defaulted to an empty string, so a null entity value reaches the DTO as
            // null, unlike the HR converters' Remarks.
            return new Zenrinia.Grpc.Model.Jobs.JobEntryInfoDto
            {
                ApprovalActor = (int)entity.ApprovalActor,
                ApprovalState = (int)entity.ApprovalState,
                EntryDate = entity.EntryDate.AsTimestampNoUtc(),
                HourlyCost = entity.HourlyCost,
                Id = entity.Id,
                IdCustomer = entity.IdCustomer,
                IdEmployee = entity.IdEmployee,
                IdJob = entity.IdJob,
                IdJobArea = entity.IdJobArea,
                IdJobType = entity.IdJobType,
                IdSecondaryCustomer = entity.IdSecondaryCustomer,
                JobValue = entity.JobValue,
                Minutes = entity.Minutes,
                Month = entity.Month,
                Notes = entity.Notes,
                OvertimeMinutes = entity.OvertimeMinutes,
                OvertimeTime = entity.OvertimeTime,
                Time = entity.Time,
                TotalCost = entity.TotalCost,
                Year = entity.Year
            };
        }

        public static IEnumerable<Zenrinia.Grpc.Model.Jobs.JobEntryInfoDto> ToDtos(this IEnumerable<JobEntryInfoData> entities)
        {
            return entities
                .Select(o => o.ToDto())
                .ToArray();
        }

        public static IEnumerable<JobEntryInfoData> ToEntities(this IEnumerable<Zenrinia.Grpc.Model.Jobs.JobEntryInfoDto> entities)
        {
            return entities
                .Select(o => o.ToEntity())
                .ToArray();
        }

    }
}
