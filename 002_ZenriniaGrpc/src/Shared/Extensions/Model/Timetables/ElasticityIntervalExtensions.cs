/*
 * Converts elasticity intervals between ElasticityInterval2 and its DTO, either singly or as
 * sequences. BeginTime and EndTime go through the paired time helpers. IntervalType crosses
 * between ElasticityIntervalType2 and ElasticityIntervalType by numeric cast.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps ElasticityInterval2 to and from ElasticityIntervalDto.
/// </summary>
public static class ElasticityIntervalExtensions
{
    public static ElasticityInterval2 ToEntity(this ElasticityIntervalDto dto)
        => new ElasticityInterval2()
        {
            Id = dto.Id,
            IdTimetable = dto.IdTimetable,
            BeginTime = dto.BeginTime.AsDateWithTimeNoUtcNotNull(),
            EndTime = dto.EndTime.AsDateWithTimeNoUtcNotNull(),
            IntervalType = (global::Gallerio.Zenrinia.DomainModel.Timetables.ElasticityIntervalType2)dto.IntervalType,
            AlwaysReportAnomalousClockings = dto.AlwaysReportAnomalousClockings,
        };

    /// <summary>
    /// The cast keeps the underlying number, so the two enums must share values. An entity value
    /// with no matching DTO member passes through undetected.
    /// </summary>
    public static ElasticityIntervalDto ToDto(this ElasticityInterval2 entity)
        => new ElasticityIntervalDto()
        {
            Id = entity.Id,
            IdTimetable = entity.IdTimetable,
            BeginTime = entity.BeginTime.AsTimestampNoUtc(),
            EndTime = entity.EndTime.AsTimestampNoUtc(),
            IntervalType = (global::Zenrinia.Grpc.Model.Timetables.ElasticityIntervalType)entity.IntervalType,
            AlwaysReportAnomalousClockings = entity.AlwaysReportAnomalousClockings,
        };

    public static IEnumerable<ElasticityInterval2> ToEntities(this IEnumerable<ElasticityIntervalDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// Maps every entity up front with ToArray and keeps input order; an empty input yields an
    /// empty array.
    /// </summary>
    public static IEnumerable<ElasticityIntervalDto> ToDtos(this IEnumerable<ElasticityInterval2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
