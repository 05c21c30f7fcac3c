/*
 * Maps the three company-level switches between the gRPC CompanySettingsDto and
 * CompanySettingsDTO, in both directions. Each value is copied unchanged, so a round trip gives
 * back the same values. A field added to one side must be added to both methods, or it is silently
 * dropped in the direction that lacks it.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Dto.Company;
using Zenrinia.Grpc.Services.Companies.Company.Model;

namespace Zenrinia.Grpc.Shared.Extensions.Dto.Companies
{
    public static class CompanySettingsExtensions
    {
        //Dto -> Entity
        public static CompanySettingsDTO ToEntity(this CompanySettingsDto dto)
        {
            var entity = new CompanySettingsDTO();

            entity.GenerateOvertimeRequestOnFullJustification = dto.GenerateOvertimeRequestOnFullJustification;
            entity.HideTimesheetTotalizersExpectedValue = dto.HideTimesheetTotalizersExpectedValue;
            entity.EnablePortalDashboard = dto.EnablePortalDashboard;

            return entity;
        }

        //Entity -> Dto
        public static CompanySettingsDto ToDto(this CompanySettingsDTO entity)
        {
            var dto = new CompanySettingsDto();

            dto.GenerateOvertimeRequestOnFullJustification = entity.GenerateOvertimeRequestOnFullJustification;
            dto.HideTimesheetTotalizersExpectedValue = entity.HideTimesheetTotalizersExpectedValue;
            dto.EnablePortalDashboard = entity.EnablePortalDashboard;

            return dto;
        }
    }
}
