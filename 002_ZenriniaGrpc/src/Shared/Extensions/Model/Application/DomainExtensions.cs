/*
 * Maps the application domain record between the Domain2 entity and DomainDto, copying each field
 * straight across in both directions. The two enum-like fields are converted by numeric cast, so
 * ToEntity followed by ToDto returns the same numbers for State and UnauthorizedIpPortalSettings.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;

using TEM = Zenrinia.Grpc.Model;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Application;

public static class DomainExtensions
{
    public static Domain2 ToEntity(this TEM.Application.DomainDto dto)
    {
        // DomainPortalIPAddressesWhiteList and FeatureToggles are assigned as they are, with no
        // parsing or checks in this method.
        return new()
        {
            Id = dto.Id,
            CompanyName = dto.CompanyName,
            Culture = dto.Culture,
            DisplayName = dto.DisplayName,
            DomainPortalIPAddressesWhiteList = dto.DomainPortalIPAddressesWhiteList,
            EMail = dto.EMail,
            EnableDomainLevelPortal = dto.EnableDomainLevelPortal,
            FeatureToggles = dto.FeatureToggles,
            FirstName = dto.FirstName,
            Guid = dto.Guid,
            HasCustomComputations = dto.HasCustomComputations,
            LastName = dto.LastName,
            Name = dto.Name,
            RestrictedAccessForUnauthorizedIpEnabled = dto.RestrictedAccessForUnauthorizedIpEnabled,
            State = (Gallerio.Zenrinia.DomainModel.Application.DomainState)dto.State,
            UnauthorizedIpPortalSettings = (EmployeePortalSetting2)dto.UnauthorizedIpPortalSettings,
        };
    }

    public static TEM.Application.DomainDto ToDto(this Domain2 entity)
    {
        // UnauthorizedIpPortalSettings goes back out as a plain uint, the reverse of the
        // EmployeePortalSetting2 cast in ToEntity. Any number, even one with no enum member,
        // passes through both casts unchanged.
        return new()
        {
            CompanyName = entity.CompanyName,
            Culture = entity.Culture,
            DisplayName = entity.DisplayName,
            DomainPortalIPAddressesWhiteList = entity.DomainPortalIPAddressesWhiteList,
            EMail = entity.EMail,
            EnableDomainLevelPortal = entity.EnableDomainLevelPortal,
            FeatureToggles = entity.FeatureToggles,
            FirstName = entity.FirstName,
            Guid = entity.Guid,
            HasCustomComputations = entity.HasCustomComputations,
            Id = entity.Id,
            LastName = entity.LastName,
            Name = entity.Name,
            RestrictedAccessForUnauthorizedIpEnabled = entity.RestrictedAccessForUnauthorizedIpEnabled,
            State = (Zenrinia.Grpc.Model.Application.DomainState)entity.State,
            UnauthorizedIpPortalSettings = (uint)entity.UnauthorizedIpPortalSettings,
        };
    }
}
