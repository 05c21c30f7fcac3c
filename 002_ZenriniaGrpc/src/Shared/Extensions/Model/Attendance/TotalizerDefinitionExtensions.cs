/*
 * Maps totalizer definitions between the gRPC DTO and the domain entity. Four enums are cast by
 * numeric value: accrued computation mode, computation mode, proportion mode and unit type. The
 * ten pay-code fields and the remaining scalars are copied unchanged. ToDto lists the fields in a
 * different order, but both directions cover the same set, so the mapping is symmetric. Any field
 * added to one type must be added to both methods.
 */
using Zenrinia.Grpc.Model.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

public static class TotalizerDefinitionExtensions
{
    public static TotalizerDefinition2 ToEntity(this TotalizerDefinitionDto dto)
        => new TotalizerDefinition2()
        {
            Id = dto.Id,
            AccruedComputationMode = (global::Gallerio.Zenrinia.DomainModel.Attendance.TotalizerAccruedComputationMode2)dto.AccruedComputationMode,
            Code = dto.Code,
            ComputationMode = (global::Gallerio.Zenrinia.DomainModel.Attendance.TotalizerComputationMode2)dto.ComputationMode,
            Description = dto.Description,
            ForceHalfDay = dto.ForceHalfDay,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            ProportionMode = (global::Gallerio.Zenrinia.DomainModel.Attendance.TotalizerProportionMode)dto.ProportionMode,
            PayCodeComputedValue1 = dto.PayCodeComputedValue1,
            PayCodeComputedValue2 = dto.PayCodeComputedValue2,
            PayCodeExpectedValue1 = dto.PayCodeExpectedValue1,
            PayCodeExpectedValue2 = dto.PayCodeExpectedValue2,
            PayCodePrecedingRemainingValue1 = dto.PayCodePrecedingRemainingValue1,
            PayCodePrecedingRemainingValue2 = dto.PayCodePrecedingRemainingValue2,
            PayCodeRemainingOnComputedValue1 = dto.PayCodeRemainingOnComputedValue1,
            PayCodeRemainingOnComputedValue2 = dto.PayCodeRemainingOnComputedValue2,
            PayCodeRemainingValue1 = dto.PayCodeRemainingValue1,
            PayCodeRemainingValue2 = dto.PayCodeRemainingValue2,
            PrintOnTimesheet = dto.PrintOnTimeSheet,
            UnitType = (global::Gallerio.Zenrinia.DomainModel.Attendance.VoiceUnitType2)dto.UnitType
        };

    /// <summary>
    /// Same fields as ToEntity, in a different order, with the casts reversed toward the gRPC
    /// enums.
    /// </summary>
    public static TotalizerDefinitionDto ToDto(this TotalizerDefinition2 entity)
        => new TotalizerDefinitionDto()
        {
            AccruedComputationMode = (global::Zenrinia.Grpc.Model.Attendance.TotalizerAccruedComputationMode)entity.AccruedComputationMode,
            Code = entity.Code,
            ComputationMode = (global::Zenrinia.Grpc.Model.Attendance.TotalizerComputationMode)entity.ComputationMode,
            Description = entity.Description,
            ForceHalfDay = entity.ForceHalfDay,
            Id = entity.Id,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            ProportionMode = (global::Zenrinia.Grpc.Model.Attendance.TotalizerProportionMode)entity.ProportionMode,
            PayCodeComputedValue1 = entity.PayCodeComputedValue1,
            PayCodeComputedValue2 = entity.PayCodeComputedValue2,
            PayCodeExpectedValue1 = entity.PayCodeExpectedValue1,
            PayCodeExpectedValue2 = entity.PayCodeExpectedValue2,
            PayCodePrecedingRemainingValue1 = entity.PayCodePrecedingRemainingValue1,
            PayCodePrecedingRemainingValue2 = entity.PayCodePrecedingRemainingValue2,
            PayCodeRemainingOnComputedValue1 = entity.PayCodeRemainingOnComputedValue1,
            PayCodeRemainingOnComputedValue2 = entity.PayCodeRemainingOnComputedValue2,
            PayCodeRemainingValue1 = entity.PayCodeRemainingValue1,
            PayCodeRemainingValue2 = entity.PayCodeRemainingValue2,
            PrintOnTimeSheet = entity.PrintOnTimesheet,
            UnitType = (global::Zenrinia.Grpc.Model.Attendance.VoiceUnitType)entity.UnitType
        };

    /// <summary>
    /// Eager conversion into an array.
    /// </summary>
    public static IEnumerable<TotalizerDefinitionDto> ToDtos(this IEnumerable<TotalizerDefinition2> entities)
        => entities.Select(o => o.ToDto()).ToArray();

    /// <summary>
    /// Eager conversion into an array. A null element throws here, at call time.
    /// </summary>
    public static IEnumerable<TotalizerDefinition2> ToEntities(this IEnumerable<TotalizerDefinitionDto> entities)
        => entities.Select(o => o.ToEntity()).ToArray();
}
