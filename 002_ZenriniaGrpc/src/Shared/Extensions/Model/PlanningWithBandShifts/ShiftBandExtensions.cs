/*
 * Maps shift bands between the domain entity and the gRPC DTO. Each band has a code, a start and
 * end time, and links to a company and a timetable. Times go through the date-with-time helper
 * inbound and the timestamp helper outbound, and a null Code is sent as empty text.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Grpc.Model.PlanningWithBandShifts;

namespace Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

/// <summary>
/// Maps ShiftBand2 to and from ShiftBandDto.
/// </summary>
public static class ShiftBandExtensions
{
    /// <summary>
    /// StartTime and EndTime are converted separately. Nothing here checks that the start comes
    /// before the end, so a band that crosses midnight or is inverted passes through as given.
    /// </summary>
    public static ShiftBand2 ToEntity(this ShiftBandDto dto)
        => new ShiftBand2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdCompany = dto.IdCompany,
            Code = dto.Code,
            StartTime = dto.StartTime.AsDateWithTimeNoUtcNotNull(),
            EndTime = dto.EndTime.AsDateWithTimeNoUtcNotNull(),
            IdTimetable = dto.IdTimetable,
        };

    /// <summary>
    /// A null Code leaves as "" and returns from the DTO as "", not null.
    /// </summary>
    public static ShiftBandDto ToDto(this ShiftBand2 entity)
        => new ShiftBandDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdCompany = entity.IdCompany,
            Code = entity.Code ?? string.Empty,
            StartTime = entity.StartTime.AsTimestampNoUtc(),
            EndTime = entity.EndTime.AsTimestampNoUtc(),
            IdTimetable = entity.IdTimetable,
        };

    public static IEnumerable<ShiftBand2> ToEntities(this IEnumerable<ShiftBandDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<ShiftBandDto> ToDtos(this IEnumerable<ShiftBand2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
