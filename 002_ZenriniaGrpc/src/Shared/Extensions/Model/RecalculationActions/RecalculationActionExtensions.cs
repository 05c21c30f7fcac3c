/*
 * Maps recalculation actions between the domain entity and the gRPC DTO. Plain fields are copied,
 * ActionType is converted by an enum cast in each direction, and null strings become empty text on
 * the way out. The collection helpers map each element through these single-item methods and
 * return arrays.
 */
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Grpc.Model.Recalculations;

namespace Zenrinia.Grpc.Shared.Extensions.Model.RecalculationActions;

/// <summary>
/// Maps RecalculationAction2 to and from RecalculationActionDto.
/// </summary>
public static class RecalculationActionExtensions
{
    /// <summary>
    /// The enum cast converts by underlying number, not by member name. If the DTO's ActionType
    /// holds 3, the entity gets RecalculationActionType2 value 3 whatever that member is called.
    /// The two enums must therefore keep matching numbers, and an unnamed value passes through
    /// unchanged.
    /// </summary>
    public static RecalculationAction2 ToEntity(this RecalculationActionDto dto)
        => new RecalculationAction2()
        {
            Id = dto.Id,
            Description = dto.Description,
            IdRecalculationFormula = dto.IdRecalculationFormula,
            Operand = dto.Operand,
            IsIncrementalOperand = dto.IsIncrementalOperand,
            ProcessBackwards = dto.ProcessBackwards,
            Operator = dto.Operator,
            Priority = dto.Priority,
            ActionType = (global::Gallerio.Zenrinia.DomainModel.Recalculations.RecalculationActionType2)dto.ActionType,
            IdInputVoice = dto.IdInputVoice,
            IdOutputVoice = dto.IdOutputVoice,
            Remarks = dto.Remarks,
            Disabled = dto.Disabled,
        };

    /// <summary>
    /// Description, Operand and Remarks fall back to "" when null. Operator and the other
    /// non-string fields are copied untouched.
    /// </summary>
    public static RecalculationActionDto ToDto(this RecalculationAction2 entity)
        => new RecalculationActionDto()
        {
            Id = entity.Id,
            Description = entity.Description ?? string.Empty,
            IdRecalculationFormula = entity.IdRecalculationFormula,
            Operand = entity.Operand ?? string.Empty,
            IsIncrementalOperand = entity.IsIncrementalOperand,
            ProcessBackwards = entity.ProcessBackwards,
            Operator = entity.Operator,
            Priority = entity.Priority,
            ActionType = (global::Zenrinia.Grpc.Model.Recalculations.RecalculationActionType)entity.ActionType,
            IdInputVoice = entity.IdInputVoice,
            IdOutputVoice = entity.IdOutputVoice,
            Remarks = entity.Remarks ?? string.Empty,
            Disabled = entity.Disabled,
        };

    /// <summary>
    /// Eager: every DTO is converted before the array is returned, so a bad element fails the whole
    /// call.
    /// </summary>
    public static IEnumerable<RecalculationAction2> ToEntities(this IEnumerable<RecalculationActionDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<RecalculationActionDto> ToDtos(this IEnumerable<RecalculationAction2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
