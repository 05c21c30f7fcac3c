/*
 * Maps assigned recalculations between the domain entity and the gRPC DTO. These tie a
 * recalculation to a profile from a begin date. BeginDate goes through the date and timestamp
 * helpers, and three enums (competence, periodicity and result type) are cast by number each way.
 * Durations, priority and flags are copied straight across.
 */
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Grpc.Model.Recalculations;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Recalculations;

/// <summary>
/// Maps AssignedRecalculation2 to and from AssignedRecalculationDto.
/// </summary>
public static class AssignedRecalculationExtensions
{
    /// <summary>
    /// Each enum cast keeps the numeric value only. A PeriodicityType of 2 in the DTO becomes
    /// PeriodicityType2 value 2, so the paired enums must stay numbered alike. CompetenceDuration
    /// and PeriodicityDuration are raw counts, not checked against their types.
    /// </summary>
    public static AssignedRecalculation2 ToEntity(this AssignedRecalculationDto dto)
        => new AssignedRecalculation2()
        {
            Id = dto.Id,
            IdRecalculationProfile = dto.IdRecalculationProfile,
            IdRecalculation = dto.IdRecalculation,
            BeginDate = dto.BeginDate.AsDateNoUtcNotNull(),
            Priority = dto.Priority,
            CompetenceDuration = dto.CompetenceDuration,
            PeriodicityDuration = dto.PeriodicityDuration,
            CompetenceType = (global::Gallerio.Zenrinia.DomainModel.Recalculations.CompetenceType2)dto.CompetenceType,
            PeriodicityType = (global::Gallerio.Zenrinia.DomainModel.Recalculations.PeriodicityType2)dto.PeriodicityType,
            ResultType = (global::Gallerio.Zenrinia.DomainModel.Recalculations.RecalculationResultType2)dto.ResultType,
            ProcessIncompletePeriods = dto.ProcessIncompletePeriods,
            Disabled = dto.Disabled,
        };

    /// <summary>
    /// The same three enums are cast back by number. BeginDate uses AsTimestampNoUtc, the partner
    /// of the inbound date helper, so changing one side alone can move the date.
    /// </summary>
    public static AssignedRecalculationDto ToDto(this AssignedRecalculation2 entity)
        => new AssignedRecalculationDto()
        {
            Id = entity.Id,
            IdRecalculationProfile = entity.IdRecalculationProfile,
            IdRecalculation = entity.IdRecalculation,
            BeginDate = entity.BeginDate.AsTimestampNoUtc(),
            Priority = entity.Priority,
            CompetenceDuration = entity.CompetenceDuration,
            PeriodicityDuration = entity.PeriodicityDuration,
            CompetenceType = (global::Zenrinia.Grpc.Model.Recalculations.CompetenceType)entity.CompetenceType,
            PeriodicityType = (global::Zenrinia.Grpc.Model.Recalculations.PeriodicityType)entity.PeriodicityType,
            ResultType = (global::Zenrinia.Grpc.Model.Recalculations.RecalculationResultType)entity.ResultType,
            ProcessIncompletePeriods = entity.ProcessIncompletePeriods,
            Disabled = entity.Disabled,
        };

    /// <summary>
    /// Conversion is eager and keeps order. An empty input gives an empty array.
    /// </summary>
    public static IEnumerable<AssignedRecalculation2> ToEntities(this IEnumerable<AssignedRecalculationDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<AssignedRecalculationDto> ToDtos(this IEnumerable<AssignedRecalculation2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
