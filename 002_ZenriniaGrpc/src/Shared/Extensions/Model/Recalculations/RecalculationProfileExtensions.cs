/*
 * Maps recalculation profiles between the domain entity and the gRPC DTO. Each profile is an id,
 * description, companies group and external reference. Strings turn from null to "" when the DTO
 * is built, and the list helpers apply the single-item methods eagerly.
 */
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Grpc.Model.Recalculations;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Recalculations;

/// <summary>
/// Maps RecalculationProfile2 to and from RecalculationProfileDto.
/// </summary>
public static class RecalculationProfileExtensions
{
    public static RecalculationProfile2 ToEntity(this RecalculationProfileDto dto)
        => new RecalculationProfile2()
        {
            Id = dto.Id,
            Description = dto.Description,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            ExternalReference = dto.ExternalReference,
        };

    /// <summary>
    /// Description and ExternalReference fall back to "", so a missing external reference is sent
    /// as empty text rather than left unset.
    /// </summary>
    public static RecalculationProfileDto ToDto(this RecalculationProfile2 entity)
        => new RecalculationProfileDto()
        {
            Id = entity.Id,
            Description = entity.Description ?? string.Empty,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            ExternalReference = entity.ExternalReference ?? string.Empty,
        };

    public static IEnumerable<RecalculationProfile2> ToEntities(this IEnumerable<RecalculationProfileDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<RecalculationProfileDto> ToDtos(this IEnumerable<RecalculationProfile2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
