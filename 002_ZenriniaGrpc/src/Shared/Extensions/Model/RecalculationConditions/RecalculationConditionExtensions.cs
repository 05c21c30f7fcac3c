/*
 * Maps recalculation conditions between the domain entity and the gRPC DTO. The condition text,
 * priority and owning formula id are copied. Binding is converted by an enum cast each way, and
 * null strings become "" when building the DTO.
 */
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Grpc.Model.Recalculations;

namespace Zenrinia.Grpc.Shared.Extensions.Model.RecalculationConditions;

/// <summary>
/// Maps RecalculationCondition2 to and from RecalculationConditionDto.
/// </summary>
public static class RecalculationConditionExtensions
{
    /// <summary>
    /// Binding is cast by number between the two enum types. For example, a DTO value of 1 becomes
    /// RecalculationConditionBindingType2 value 1, so both enums must agree on numbering. The
    /// Condition text is copied verbatim, not parsed.
    /// </summary>
    public static RecalculationCondition2 ToEntity(this RecalculationConditionDto dto)
        => new RecalculationCondition2()
        {
            Id = dto.Id,
            Description = dto.Description,
            IdRecalculationFormula = dto.IdRecalculationFormula,
            Condition = dto.Condition,
            Binding = (global::Gallerio.Zenrinia.DomainModel.Recalculations.RecalculationConditionBindingType2)dto.Binding,
            Priority = dto.Priority,
            Remarks = dto.Remarks,
        };

    /// <summary>
    /// Condition, Description and Remarks default to "" when null, so null does not survive a round
    /// trip.
    /// </summary>
    public static RecalculationConditionDto ToDto(this RecalculationCondition2 entity)
        => new RecalculationConditionDto()
        {
            Id = entity.Id,
            Description = entity.Description ?? string.Empty,
            IdRecalculationFormula = entity.IdRecalculationFormula,
            Condition = entity.Condition ?? string.Empty,
            Binding = (global::Zenrinia.Grpc.Model.Recalculations.RecalculationConditionBindingType)entity.Binding,
            Priority = entity.Priority,
            Remarks = entity.Remarks ?? string.Empty,
        };

    public static IEnumerable<RecalculationCondition2> ToEntities(this IEnumerable<RecalculationConditionDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<RecalculationConditionDto> ToDtos(this IEnumerable<RecalculationCondition2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
