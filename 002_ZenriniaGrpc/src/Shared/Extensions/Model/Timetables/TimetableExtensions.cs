/*
 * Converts timetables between Timetable2 and its DTO, either singly or as sequences. The two
 * clocking acceptance bounds go through AsDateWithTimeNoUtcNotNull inbound and AsTimestampNoUtc
 * outbound, and TimetableType is cast by number between TimetableType2 and TimetableType. All
 * other ids, limits, rounding values and flags are copied unchanged. Both directions list the same
 * fields in the same order, which makes a field missing from one side easy to spot.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps Timetable2 to and from TimetableDto.
/// </summary>
public static class TimetableExtensions
{
    /// <summary>
    /// Code, Name, Description, PayCode and ExternalReference are copied as received, nulls
    /// included; a null dto throws NullReferenceException at the first member read.
    /// </summary>
    public static Timetable2 ToEntity(this TimetableDto dto)
        => new Timetable2()
        {
            Id = dto.Id,
            Code = dto.Code,
            Name = dto.Name,
            Description = dto.Description,
            PayCode = dto.PayCode,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            IdCustomComputationProfile = dto.IdCustomComputationProfile,
            IsConform = dto.IsConform,
            IsMoreThan24Hours = dto.IsMoreThan24Hours,
            BeginClockingAcceptanceInterval = dto.BeginClockingAcceptanceInterval.AsDateWithTimeNoUtcNotNull(),
            EndClockingAcceptanceInterval = dto.EndClockingAcceptanceInterval.AsDateWithTimeNoUtcNotNull(),
            AbsenceLimit = dto.AbsenceLimit,
            StandardDailyTime = dto.StandardDailyTime,
            MinimumDailyTime = dto.MinimumDailyTime,
            Priority = dto.Priority,
            TimetableType = (global::Gallerio.Zenrinia.DomainModel.Timetables.TimetableType2)dto.TimetableType,
            IdAbsenceVoice = dto.IdAbsenceVoice,
            IdAbsenceVoiceForClockingsInRigidBand = dto.IdAbsenceVoiceForClockingsInRigidBand,
            AnomalyOnAbsenceVoiceUse = dto.AnomalyOnAbsenceVoiceUse,
            AbsenceRounding = dto.AbsenceRounding,
            AbsenceRoundingApplyToAll = dto.AbsenceRoundingApplyToAll,
            OvertimeRounding = dto.OvertimeRounding,
            IdOvertimeVoice = dto.IdOvertimeVoice,
            AddElasticOvertimeToTotalTime = dto.AddElasticOvertimeToTotalTime,
            IdCompensableOvertimeVoice = dto.IdCompensableOvertimeVoice,
            ExternalReference = dto.ExternalReference,
            AvailableForManualPlanning = dto.AvailableForManualPlanning,
        };

    /// <summary>
    /// Every string field is null-coalesced to an empty string, so the DTO never holds null text. A
    /// Timetable2 with a null PayCode maps to an empty PayCode, and mapping that DTO back gives an
    /// empty string, not null. TimetableType keeps its integer value, so TimetableType2 and
    /// TimetableType must be numbered alike.
    /// </summary>
    public static TimetableDto ToDto(this Timetable2 entity)
        => new TimetableDto()
        {
            Id = entity.Id,
            Code = entity.Code ?? string.Empty,
            Name = entity.Name ?? string.Empty,
            Description = entity.Description ?? string.Empty,
            PayCode = entity.PayCode ?? string.Empty,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            IdCustomComputationProfile = entity.IdCustomComputationProfile,
            IsConform = entity.IsConform,
            IsMoreThan24Hours = entity.IsMoreThan24Hours,
            BeginClockingAcceptanceInterval = entity.BeginClockingAcceptanceInterval.AsTimestampNoUtc(),
            EndClockingAcceptanceInterval = entity.EndClockingAcceptanceInterval.AsTimestampNoUtc(),
            AbsenceLimit = entity.AbsenceLimit,
            StandardDailyTime = entity.StandardDailyTime,
            MinimumDailyTime = entity.MinimumDailyTime,
            Priority = entity.Priority,
            TimetableType = (global::Zenrinia.Grpc.Model.Timetables.TimetableType)entity.TimetableType,
            IdAbsenceVoice = entity.IdAbsenceVoice,
            IdAbsenceVoiceForClockingsInRigidBand = entity.IdAbsenceVoiceForClockingsInRigidBand,
            AnomalyOnAbsenceVoiceUse = entity.AnomalyOnAbsenceVoiceUse,
            AbsenceRounding = entity.AbsenceRounding,
            AbsenceRoundingApplyToAll = entity.AbsenceRoundingApplyToAll,
            OvertimeRounding = entity.OvertimeRounding,
            IdOvertimeVoice = entity.IdOvertimeVoice,
            AddElasticOvertimeToTotalTime = entity.AddElasticOvertimeToTotalTime,
            IdCompensableOvertimeVoice = entity.IdCompensableOvertimeVoice,
            ExternalReference = entity.ExternalReference ?? string.Empty,
            AvailableForManualPlanning = entity.AvailableForManualPlanning,
        };

    /// <summary>
    /// Select with ToArray maps every DTO before returning, in input order, so an exception from
    /// one item aborts the whole call and no partial array is returned.
    /// </summary>
    public static IEnumerable<Timetable2> ToEntities(this IEnumerable<TimetableDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// The returned array can be enumerated many times without mapping the entities again.
    /// </summary>
    public static IEnumerable<TimetableDto> ToDtos(this IEnumerable<Timetable2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
