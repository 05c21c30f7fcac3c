/*
 * Maps CompanyHRConfiguration entities to and from their DTO, copying the id, the company id and
 * two string settings. The string settings are null-coalesced only on the way out. A null entity
 * value therefore becomes an empty string in the DTO and stays empty if that DTO is converted
 * back.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;
using System.Collections.Generic;
using System.Linq;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class CompanyHRConfigurationExtensions
    {
        //Dto -> Entity
        public static CompanyHRConfiguration ToEntity(this CompanyHRConfigurationDto dto)
        {
            var entity = new CompanyHRConfiguration();

            entity.Id = dto.Id;
            entity.IdCompany = dto.IdCompany;
            entity.DueDatesUrgencySettings = dto.DueDatesUrgencySettings;
            entity.RequiredAuditingCommentsTargets = dto.RequiredAuditingCommentsTargets;

            return entity;           
        }

        //Entity -> Dto
        public static CompanyHRConfigurationDto ToDto(this CompanyHRConfiguration entity)
        {
            var dto = new CompanyHRConfigurationDto();

            dto.Id = entity.Id;
            dto.IdCompany = entity.IdCompany;
            // For example, a null DueDatesUrgencySettings is sent as an empty string, and ToEntity
            // keeps that empty string rather than restoring null.
            dto.DueDatesUrgencySettings = entity.DueDatesUrgencySettings ?? string.Empty;
            dto.RequiredAuditingCommentsTargets = entity.RequiredAuditingCommentsTargets ?? string.Empty;

            return dto;
        }

        //Entity -> Dto
        public static IEnumerable<CompanyHRConfigurationDto> ToDtos(this IEnumerable<CompanyHRConfiguration> entities)
        {
            // Returns a deferred Select, so conversion happens again on each enumeration of the
            // result.
            return entities
                .Select(o => o.ToDto());
        }

        public static IEnumerable<CompanyHRConfiguration> ToEntities(this IEnumerable<CompanyHRConfigurationDto> entities)
        {
            return entities
                .Select(o => o.ToEntity());
        }        
    }
}
