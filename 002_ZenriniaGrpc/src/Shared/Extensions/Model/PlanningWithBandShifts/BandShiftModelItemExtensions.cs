/*
 * Converts band shift model items between the gRPC DTO and the domain entity. The item references
 * a shift band by IdShiftBand and has no time fields, unlike the non-band shift model item.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Grpc.Model.PlanningWithBandShifts;

namespace Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

/// <summary>
/// Maps BandShiftModelItem2 to and from BandShiftModelItemDto.
/// </summary>
public static class BandShiftModelItemExtensions
{
    /// <summary>
    /// All fields, including WeekDay and the three restriction flags, are copied unchanged with no
    /// helpers or casts.
    /// </summary>
    public static BandShiftModelItem2 ToEntity(this BandShiftModelItemDto dto)
        => new BandShiftModelItem2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdBandShiftModel = dto.IdBandShiftModel,
            IdBandPlanningUnitPosition = dto.IdBandPlanningUnitPosition,
            IdEmployee = dto.IdEmployee,
            IdShiftBand = dto.IdShiftBand,
            WeekDay = dto.WeekDay,
            RestrictToHolidays = dto.RestrictToHolidays,
            RestrictToBeforeHolidays = dto.RestrictToBeforeHolidays,
            RestrictToWorkingDays = dto.RestrictToWorkingDays,
        };

    /// <summary>
    /// The reverse mapping is also a plain copy, and no field has a null fallback.
    /// </summary>
    public static BandShiftModelItemDto ToDto(this BandShiftModelItem2 entity)
        => new BandShiftModelItemDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdBandShiftModel = entity.IdBandShiftModel,
            IdBandPlanningUnitPosition = entity.IdBandPlanningUnitPosition,
            IdEmployee = entity.IdEmployee,
            IdShiftBand = entity.IdShiftBand,
            WeekDay = entity.WeekDay,
            RestrictToHolidays = entity.RestrictToHolidays,
            RestrictToBeforeHolidays = entity.RestrictToBeforeHolidays,
            RestrictToWorkingDays = entity.RestrictToWorkingDays,
        };

    /// <summary>
    /// Both sequence mappers are eager and return arrays built when they are called.
    /// </summary>
    public static IEnumerable<BandShiftModelItem2> ToEntities(this IEnumerable<BandShiftModelItemDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<BandShiftModelItemDto> ToDtos(this IEnumerable<BandShiftModelItem2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
