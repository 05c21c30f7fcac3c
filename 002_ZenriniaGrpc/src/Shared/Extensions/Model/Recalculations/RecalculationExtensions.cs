/*
 * Maps recalculations between the domain entity and the gRPC DTO. The id, companies-group link and
 * texts are copied. On the way out a null Description, Remarks or ExternalReference becomes "", so
 * those nulls come back as empty strings after a round trip.
 */
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Grpc.Model.Recalculations;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Recalculations;

/// <summary>
/// Maps Recalculation2 to and from RecalculationDto.
/// </summary>
public static class RecalculationExtensions
{
    public static Recalculation2 ToEntity(this RecalculationDto dto)
        => new Recalculation2()
        {
            Id = dto.Id,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            Description = dto.Description,
            Remarks = dto.Remarks,
            ExternalReference = dto.ExternalReference,
        };

    /// <summary>
    /// Only the string fields are coalesced. Ids are copied as they are.
    /// </summary>
    public static RecalculationDto ToDto(this Recalculation2 entity)
        => new RecalculationDto()
        {
            Id = entity.Id,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            Description = entity.Description ?? string.Empty,
            Remarks = entity.Remarks ?? string.Empty,
            ExternalReference = entity.ExternalReference ?? string.Empty,
        };

    public static IEnumerable<Recalculation2> ToEntities(this IEnumerable<RecalculationDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<RecalculationDto> ToDtos(this IEnumerable<Recalculation2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
