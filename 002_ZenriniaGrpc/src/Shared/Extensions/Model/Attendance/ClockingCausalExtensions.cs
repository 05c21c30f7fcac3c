/*
 * Moves clocking causals between ClockingCausal2 and ClockingCausalDto, with array-producing
 * helpers for sequences. Each method is a stateless field copy. The only steps that do more are
 * the CausalType cast, the GrpcDecimal conversion of Value and the null-to-empty handling of
 * strings on the way to the DTO.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.CustomTypes;
using Zenrinia.Grpc.Model.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

/// <summary>
/// Maps ClockingCausal2 to and from ClockingCausalDto.
/// </summary>
public static class ClockingCausalExtensions
{
    /// <summary>
    /// CausalType travels as a plain number on the DTO and is cast straight to ClockingCausalType2.
    /// C# performs no range check, so any number is accepted. Strings, ids and flags are copied
    /// unchanged, and Value goes through the explicit GrpcDecimal-to-decimal conversion.
    /// </summary>
    public static ClockingCausal2 ToEntity(this ClockingCausalDto dto)
        => new ClockingCausal2()
        {
            Id = dto.Id,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            Code = dto.Code,
            Description = dto.Description,
            Parameters = dto.Parameters,
            CausalType = (global::Gallerio.Zenrinia.DomainModel.Attendance.ClockingCausalType2)dto.CausalType,
            DoNotRemoveClockings = dto.DoNotRemoveClockings,
            DoNotRemoveFromCounters = dto.DoNotRemoveFromCounters,
            IdReclassificationSchema = dto.IdReclassificationSchema,
            IdBaseVoice = dto.IdBaseVoice,
            IgnoreForAbsentsPresentsComputation = dto.IgnoreForAbsentsPresentsComputation,
            DoNotPrintOnTimeSheet = dto.DoNotPrintOnTimeSheet,
            DoNotShowOnTimeSheet = dto.DoNotShowOnTimeSheet,
            IgnoreForComputation = dto.IgnoreForComputation,
            Value = (decimal)dto.Value,
            ExcludeFromAbsenceCounters = dto.ExcludeFromAbsenceCounters,
            ComputeWithoutRounding = dto.ComputeWithoutRounding,
        };

    /// <summary>
    /// CausalType is written as its int value, the reverse of the cast in ToEntity. Code,
    /// Description and Parameters become string.Empty when null, so a null on the entity comes back
    /// from ToEntity as an empty string. Value goes out through the decimal-to-GrpcDecimal
    /// conversion.
    /// </summary>
    public static ClockingCausalDto ToDto(this ClockingCausal2 entity)
        => new ClockingCausalDto()
        {
            Id = entity.Id,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            Code = entity.Code ?? string.Empty,
            Description = entity.Description ?? string.Empty,
            Parameters = entity.Parameters ?? string.Empty,
            CausalType = (int)entity.CausalType,
            DoNotRemoveClockings = entity.DoNotRemoveClockings,
            DoNotRemoveFromCounters = entity.DoNotRemoveFromCounters,
            IdReclassificationSchema = entity.IdReclassificationSchema,
            IdBaseVoice = entity.IdBaseVoice,
            IgnoreForAbsentsPresentsComputation = entity.IgnoreForAbsentsPresentsComputation,
            DoNotPrintOnTimeSheet = entity.DoNotPrintOnTimeSheet,
            DoNotShowOnTimeSheet = entity.DoNotShowOnTimeSheet,
            IgnoreForComputation = entity.IgnoreForComputation,
            Value = (GrpcDecimal)entity.Value,
            ExcludeFromAbsenceCounters = entity.ExcludeFromAbsenceCounters,
            ComputeWithoutRounding = entity.ComputeWithoutRounding,
        };

    /// <summary>
    /// ToArray maps every element now and returns an array, so exceptions surface in this call.
    /// </summary>
    public static IEnumerable<ClockingCausal2> ToEntities(this IEnumerable<ClockingCausalDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// Maps eagerly toward DTOs and returns an array; an empty input gives an empty array.
    /// </summary>
    public static IEnumerable<ClockingCausalDto> ToDtos(this IEnumerable<ClockingCausal2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
