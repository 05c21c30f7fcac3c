/*
 * Maps recalculation formulas between the domain entity and the gRPC DTO. The link to the parent
 * recalculation, the priority and the disabled flag are copied directly. Null Description and
 * Remarks are sent as empty text, and the collection helpers convert lists eagerly into arrays.
 */
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Grpc.Model.Recalculations;

namespace Zenrinia.Grpc.Shared.Extensions.Model.RecalculationFormulas;

/// <summary>
/// Maps RecalculationFormula2 to and from RecalculationFormulaDto.
/// </summary>
public static class RecalculationFormulaExtensions
{
    public static RecalculationFormula2 ToEntity(this RecalculationFormulaDto dto)
        => new RecalculationFormula2()
        {
            Id = dto.Id,
            IdRecalculation = dto.IdRecalculation,
            Description = dto.Description,
            Priority = dto.Priority,
            Remarks = dto.Remarks,
            Disabled = dto.Disabled,
        };

    /// <summary>
    /// Disabled and Priority are passed through. Nothing here filters out disabled formulas or
    /// sorts by priority.
    /// </summary>
    public static RecalculationFormulaDto ToDto(this RecalculationFormula2 entity)
        => new RecalculationFormulaDto()
        {
            Id = entity.Id,
            IdRecalculation = entity.IdRecalculation,
            Description = entity.Description ?? string.Empty,
            Priority = entity.Priority,
            Remarks = entity.Remarks ?? string.Empty,
            Disabled = entity.Disabled,
        };

    public static IEnumerable<RecalculationFormula2> ToEntities(this IEnumerable<RecalculationFormulaDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<RecalculationFormulaDto> ToDtos(this IEnumerable<RecalculationFormula2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
