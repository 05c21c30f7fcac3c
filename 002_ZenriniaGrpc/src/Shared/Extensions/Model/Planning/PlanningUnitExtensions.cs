/*
 * Converts planning units between the gRPC DTO and the domain entity. Ids (including the parent
 * and default configuration references), descriptive strings, level, coordinates, competences,
 * opening bands and the HideFromLists flag are copied one to one. The sequence versions map
 * eagerly into arrays.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Grpc.Model.Planning;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Planning;

/// <summary>
/// Maps PlanningUnit2 to and from PlanningUnitDto.
/// </summary>
public static class PlanningUnitExtensions
{
    /// <summary>
    /// Latitude and Longitude are copied numerically with no range check or rounding. Competences
    /// and OpeningBands pass as raw strings that are not parsed here.
    /// </summary>
    public static PlanningUnit2 ToEntity(this PlanningUnitDto dto)
        => new PlanningUnit2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdCompany = dto.IdCompany,
            IdDefaultPlanningConfiguration = dto.IdDefaultPlanningConfiguration,
            IdParent = dto.IdParent,
            Code = dto.Code,
            Name = dto.Name,
            Telephone = dto.Telephone,
            Remarks = dto.Remarks,
            Level = dto.Level,
            Latitude = dto.Latitude,
            Longitude = dto.Longitude,
            Competences = dto.Competences,
            OpeningBands = dto.OpeningBands,
            HideFromLists = dto.HideFromLists,
        };

    /// <summary>
    /// Six string fields fall back to an empty string. For example, a unit with null Remarks
    /// reaches the DTO with an empty Remarks and comes back from ToEntity with an empty one, not
    /// null.
    /// </summary>
    public static PlanningUnitDto ToDto(this PlanningUnit2 entity)
        => new PlanningUnitDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdCompany = entity.IdCompany,
            IdDefaultPlanningConfiguration = entity.IdDefaultPlanningConfiguration,
            IdParent = entity.IdParent,
            Code = entity.Code ?? string.Empty,
            Name = entity.Name ?? string.Empty,
            Telephone = entity.Telephone ?? string.Empty,
            Remarks = entity.Remarks ?? string.Empty,
            Level = entity.Level,
            Latitude = entity.Latitude,
            Longitude = entity.Longitude,
            Competences = entity.Competences ?? string.Empty,
            OpeningBands = entity.OpeningBands ?? string.Empty,
            HideFromLists = entity.HideFromLists,
        };

    /// <summary>
    /// ToArray maps every element when the method is called, so a null element throws here instead
    /// of during later enumeration.
    /// </summary>
    public static IEnumerable<PlanningUnit2> ToEntities(this IEnumerable<PlanningUnitDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<PlanningUnitDto> ToDtos(this IEnumerable<PlanningUnit2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
