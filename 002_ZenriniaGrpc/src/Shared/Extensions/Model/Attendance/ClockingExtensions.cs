/*
 * Converts clocking records between Clocking2 and ClockingDto. Ids and strings are copied
 * directly, and the five enum fields are cast across by numeric value. Three timestamps are
 * converted: the DTO fields carry a Utc suffix and are read with AsLocalTimeNotNull, while the
 * entity values are written back with AsTimestampUtc. The sequence helpers map eagerly into
 * arrays.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Model.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

/// <summary>
/// Maps Clocking2 to and from ClockingDto.
/// </summary>
public static class ClockingExtensions
{
    /// <summary>
    /// DateCreated, SourceDateTimeClocking and FinalDateTimeClocking are each derived from the
    /// matching Utc timestamp through AsLocalTimeNotNull, so every entity date depends on how that
    /// helper treats the incoming value. SourceDirection and FinalDirection share the
    /// ClockingDirectionType2 cast. None of the enum casts is range-checked, so an unknown number
    /// from the DTO is kept as it is.
    /// </summary>
    public static Clocking2 ToEntity(this ClockingDto dto)
        => new Clocking2()
        {
            Id = dto.Id,
            DateCreated = dto.DateCreatedUtc.AsLocalTimeNotNull(),
            IdCompany = dto.IdCompany,
            State = (global::Gallerio.Zenrinia.DomainModel.Attendance.ClockingState2)dto.State,
            ComputationState = (global::Gallerio.Zenrinia.DomainModel.Attendance.ClockingComputationState2)dto.ComputationState,
            Source = (global::Gallerio.Zenrinia.DomainModel.Attendance.ClockingSourceType2)dto.Source,
            IdAssociatedEmployee = dto.IdAssociatedEmployee,
            Badge = dto.Badge,
            SourceDirection = (global::Gallerio.Zenrinia.DomainModel.Attendance.ClockingDirectionType2)dto.SourceDirection,
            FinalDirection = (global::Gallerio.Zenrinia.DomainModel.Attendance.ClockingDirectionType2)dto.FinalDirection,
            SourceDateTimeClocking = dto.SourceDateTimeClockingUtc.AsLocalTimeNotNull(),
            FinalDateTimeClocking = dto.FinalDateTimeClockingUtc.AsLocalTimeNotNull(),
            IdSourceEmployeeRequest = dto.IdSourceEmployeeRequest,
            CausalCode = dto.CausalCode,
            IdClockingCausal = dto.IdClockingCausal,
            TerminalId = dto.TerminalId,
            IdUserCreated = dto.IdUserCreated,
            IdUserUpdated = dto.IdUserUpdated,
        };

    /// <summary>
    /// Dates go out through AsTimestampUtc, the counterpart of the helper used in ToEntity.
    /// Changing one of the pair without the other shifts times on a round trip. Badge, CausalCode
    /// and TerminalId become string.Empty when null. The id fields, including
    /// IdSourceEmployeeRequest and IdClockingCausal, are copied unchanged.
    /// </summary>
    public static ClockingDto ToDto(this Clocking2 entity)
        => new ClockingDto()
        {
            Id = entity.Id,
            DateCreatedUtc = entity.DateCreated.AsTimestampUtc(),
            IdCompany = entity.IdCompany,
            State = (global::Zenrinia.Grpc.Model.Attendance.ClockingState)entity.State,
            ComputationState = (global::Zenrinia.Grpc.Model.Attendance.ClockingComputationState)entity.ComputationState,
            Source = (global::Zenrinia.Grpc.Model.Attendance.ClockingSourceType)entity.Source,
            IdAssociatedEmployee = entity.IdAssociatedEmployee,
            Badge = entity.Badge ?? string.Empty,
            SourceDirection = (global::Zenrinia.Grpc.Model.Attendance.ClockingDirectionType)entity.SourceDirection,
            FinalDirection = (global::Zenrinia.Grpc.Model.Attendance.ClockingDirectionType)entity.FinalDirection,
            SourceDateTimeClockingUtc = entity.SourceDateTimeClocking.AsTimestampUtc(),
            FinalDateTimeClockingUtc = entity.FinalDateTimeClocking.AsTimestampUtc(),
            IdSourceEmployeeRequest = entity.IdSourceEmployeeRequest,
            CausalCode = entity.CausalCode ?? string.Empty,
            IdClockingCausal = entity.IdClockingCausal,
            TerminalId = entity.TerminalId ?? string.Empty,
            IdUserCreated = entity.IdUserCreated,
            IdUserUpdated = entity.IdUserUpdated,
        };

    /// <summary>
    /// ToArray forces all conversions, date conversions included, to run during this call.
    /// </summary>
    public static IEnumerable<Clocking2> ToEntities(this IEnumerable<ClockingDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// Converts eagerly toward DTOs and returns an array.
    /// </summary>
    public static IEnumerable<ClockingDto> ToDtos(this IEnumerable<Clocking2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
