/*
 * Converts custom computation profiles between the domain entity and the transport DTO, either one
 * at a time or as sequences built from the single-object mappers. When mapping to the DTO, a null
 * Name or ExternalReference becomes an empty string, so a null Name that is sent out and mapped
 * back returns as an empty string.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps CustomComputationProfile to and from CustomComputationProfileDto.
/// </summary>
public static class CustomComputationProfileExtensions
{
    /// <summary>
    /// Copies every field as it is; a null dto throws NullReferenceException at the first member
    /// read.
    /// </summary>
    public static CustomComputationProfile ToEntity(this CustomComputationProfileDto dto)
        => new CustomComputationProfile()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            Name = dto.Name,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            DoNotAuthorizeOvertimeResults = dto.DoNotAuthorizeOvertimeResults,
            ExternalReference = dto.ExternalReference,
        };

    public static CustomComputationProfileDto ToDto(this CustomComputationProfile entity)
        => new CustomComputationProfileDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            Name = entity.Name ?? string.Empty,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            DoNotAuthorizeOvertimeResults = entity.DoNotAuthorizeOvertimeResults,
            ExternalReference = entity.ExternalReference ?? string.Empty,
        };

    /// <summary>
    /// ToArray maps the whole input at once and keeps its order; an empty input gives an empty
    /// array.
    /// </summary>
    public static IEnumerable<CustomComputationProfile> ToEntities(this IEnumerable<CustomComputationProfileDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<CustomComputationProfileDto> ToDtos(this IEnumerable<CustomComputationProfile> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
