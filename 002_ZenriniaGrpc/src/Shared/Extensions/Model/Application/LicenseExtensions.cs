/*
 * Copies license data field for field between License2 and LicenseDto in both directions, with no
 * conversion, defaults or checks, so a round trip returns the same values.
 */
using Gallerio.Zenrinia.DomainModel.Application;

using TEM = Zenrinia.Grpc.Model;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Application;

public static class LicenseExtensions
{
    /// <summary>
    /// Module flags, Notes and the limits MaxStorageSize and WebMobilePortalAccesses are assigned
    /// directly. Keep this list in step with ToDto, or a new field is lost on the round trip.
    /// </summary>
    public static License2 ToEntity(this TEM.Application.LicenseDto dto)
    {
        return new()
        {
            HasCanteenModule = dto.HasCanteenModule,
            HasDocsModule = dto.HasDocsModule,
            HasHRModule = dto.HasHRModule,
            HasJobModule = dto.HasJobModule,
            HasPlanningModule = dto.HasPlanningModule,
            HasStatsModule = dto.HasStatsModule,
            HasWebApiAccess = dto.HasWebApiAccess,
            Id = dto.Id,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            IdDomain = dto.IdDomain,
            MaxStorageSize = dto.MaxStorageSize,
            Notes = dto.Notes,
            WebMobilePortalAccesses = dto.WebMobilePortalAccesses,
        };
    }

    /// <summary>
    /// Mirror of ToEntity. Unlike most classes here, this one has no sequence helpers.
    /// </summary>
    public static TEM.Application.LicenseDto ToDto(this License2 entity)
    {
        return new()
        {
            HasCanteenModule = entity.HasCanteenModule,
            HasDocsModule = entity.HasDocsModule,
            HasHRModule = entity.HasHRModule,
            HasJobModule = entity.HasJobModule,
            HasPlanningModule = entity.HasPlanningModule,
            HasStatsModule = entity.HasStatsModule,
            HasWebApiAccess = entity.HasWebApiAccess,
            Id = entity.Id,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            IdDomain = entity.IdDomain,
            MaxStorageSize = entity.MaxStorageSize,
            Notes = entity.Notes,
            WebMobilePortalAccesses = entity.WebMobilePortalAccesses,
        };
    }
}
