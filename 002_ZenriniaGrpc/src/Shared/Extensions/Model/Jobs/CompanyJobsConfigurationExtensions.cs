/*
 * Converts a company's jobs configuration between the gRPC DTO and the domain entity. Numeric
 * settings copy directly. Four enum-typed settings cross by explicit casts: two between
 * differently named enums in the Timetables and Companies areas, two through plain ints on the
 * DTO. String settings are null-guarded outbound. There is no sequence helper, so callers convert
 * one configuration at a time.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Grpc.Model.Jobs;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Jobs
{
    public static class CompanyJobsConfigurationExtensions
    {
        //Dto -> Entity
        public static CompanyJobsConfiguration2 ToEntity(this CompanyJobsConfigurationDto dto)
        {
            var entity = new CompanyJobsConfiguration2();

            entity.Id = dto.Id;
            entity.IdCompany = dto.IdCompany;
            // ClockingRoundingType2 and ClockingRoundingType, like EmployeesHyerarchy2 and
            // EmployeesHyerarchy below, are matched only by underlying number. Both enums in each
            // pair must keep the same values.
            entity.JobsResultRoundingType = (Gallerio.Zenrinia.DomainModel.Timetables.ClockingRoundingType2)dto.JobsResultRoundingType;
            entity.JobsResultRoundingInterval = dto.JobsResultRoundingInterval;
            entity.JobsResultRoundingTolerance = dto.JobsResultRoundingTolerance;
            entity.IdAdditionalVoicesToShowAsTime = dto.IdAdditionalVoicesToShowAsTime;
            entity.IdAdditionalVoicesToShowAsOvertime = dto.IdAdditionalVoicesToShowAsOvertime;
            entity.ApprovalHyerarchy = (Gallerio.Zenrinia.DomainModel.Companies.EmployeesHyerarchy2)dto.ApprovalHyerarchy;
            // The DTO holds JobComputationMode and JobClockingComputationMode as ints, and this
            // cast accepts any int without checking it against the enum's members.
            entity.JobComputationMode = (Gallerio.Zenrinia.DomainModel.Jobs.JobComputationMode)dto.JobComputationMode;
            entity.JobClockingComputationMode = (Gallerio.Zenrinia.DomainModel.Jobs.JobClockingComputationMode)dto.JobClockingComputationMode;
            // JobNamingConfiguration and the two IdAdditionalVoices strings are copied as opaque
            // text, with no parsing in either direction.
            entity.JobNamingConfiguration = dto.JobNamingConfiguration;

            return entity;
        }

        //Entity -> Dto
        public static CompanyJobsConfigurationDto ToDto(this CompanyJobsConfiguration2 entity)
        {
            var dto = new CompanyJobsConfigurationDto();

            dto.Id = entity.Id;
            dto.IdCompany = entity.IdCompany;
            dto.JobsResultRoundingType = (Zenrinia.Grpc.Model.Timetables.ClockingRoundingType)entity.JobsResultRoundingType;
            dto.JobsResultRoundingInterval = entity.JobsResultRoundingInterval;
            dto.JobsResultRoundingTolerance = entity.JobsResultRoundingTolerance;
            // These strings become empty when null, so the DTO never carries null, and a null
            // entity value reads back as "".
            dto.IdAdditionalVoicesToShowAsTime = entity.IdAdditionalVoicesToShowAsTime ?? string.Empty;
            dto.IdAdditionalVoicesToShowAsOvertime = entity.IdAdditionalVoicesToShowAsOvertime ?? string.Empty;
            dto.ApprovalHyerarchy = (Zenrinia.Grpc.Model.Companies.EmployeesHyerarchy)entity.ApprovalHyerarchy;
            // The (int) casts send the enums' underlying numbers, the inverse of the casts in
            // ToEntity.
            dto.JobComputationMode = (int)entity.JobComputationMode;
            dto.JobClockingComputationMode = (int)entity.JobClockingComputationMode;
            dto.JobNamingConfiguration = entity.JobNamingConfiguration ?? string.Empty;

            return dto;
        }
    }
}
