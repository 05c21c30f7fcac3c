/*
 * Converts shift model items between the gRPC DTO and the domain entity. Each item links a shift
 * model to a unit position and an employee, with start and end times, a week day and three
 * restriction flags.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Grpc.Model.Planning;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Planning;

/// <summary>
/// Maps ShiftModelItem2 to and from ShiftModelItemDto.
/// </summary>
public static class ShiftModelItemExtensions
{
    /// <summary>
    /// FromTime and ToTime use AsDateWithTimeNoUtcNotNull, the same helper as the planned shift
    /// bounds. WeekDay and the three restriction flags are copied unchanged.
    /// </summary>
    public static ShiftModelItem2 ToEntity(this ShiftModelItemDto dto)
        => new ShiftModelItem2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdShiftModel = dto.IdShiftModel,
            IdPlanningUnitPosition = dto.IdPlanningUnitPosition,
            IdEmployee = dto.IdEmployee,
            FromTime = dto.FromTime.AsDateWithTimeNoUtcNotNull(),
            ToTime = dto.ToTime.AsDateWithTimeNoUtcNotNull(),
            WeekDay = dto.WeekDay,
            RestrictToHolidays = dto.RestrictToHolidays,
            RestrictToBeforeHolidays = dto.RestrictToBeforeHolidays,
            RestrictToWorkingDays = dto.RestrictToWorkingDays,
        };

    /// <summary>
    /// The times go out through AsTimestampNoUtc, matching the helper used in ToEntity. No field
    /// has a null fallback here.
    /// </summary>
    public static ShiftModelItemDto ToDto(this ShiftModelItem2 entity)
        => new ShiftModelItemDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdShiftModel = entity.IdShiftModel,
            IdPlanningUnitPosition = entity.IdPlanningUnitPosition,
            IdEmployee = entity.IdEmployee,
            FromTime = entity.FromTime.AsTimestampNoUtc(),
            ToTime = entity.ToTime.AsTimestampNoUtc(),
            WeekDay = entity.WeekDay,
            RestrictToHolidays = entity.RestrictToHolidays,
            RestrictToBeforeHolidays = entity.RestrictToBeforeHolidays,
            RestrictToWorkingDays = entity.RestrictToWorkingDays,
        };

    /// <summary>
    /// Both sequence mappers are eager, so a null element throws when the method is called.
    /// </summary>
    public static IEnumerable<ShiftModelItem2> ToEntities(this IEnumerable<ShiftModelItemDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<ShiftModelItemDto> ToDtos(this IEnumerable<ShiftModelItem2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
