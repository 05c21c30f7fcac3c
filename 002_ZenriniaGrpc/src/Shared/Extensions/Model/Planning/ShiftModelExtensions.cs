/*
 * Converts shift models (an id, a domain, a planning unit and a name) between the gRPC DTO and the
 * domain entity, singly or as eager arrays.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Grpc.Model.Planning;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Planning;

/// <summary>
/// Maps ShiftModel2 to and from ShiftModelDto.
/// </summary>
public static class ShiftModelExtensions
{
    public static ShiftModel2 ToEntity(this ShiftModelDto dto)
        => new ShiftModel2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdPlanningUnit = dto.IdPlanningUnit,
            Name = dto.Name,
        };

    /// <summary>
    /// A null Name becomes an empty string. ToEntity copies it back as it is.
    /// </summary>
    public static ShiftModelDto ToDto(this ShiftModel2 entity)
        => new ShiftModelDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdPlanningUnit = entity.IdPlanningUnit,
            Name = entity.Name ?? string.Empty,
        };

    /// <summary>
    /// The ToArray calls make both sequence mappers map every element once, when they are called.
    /// </summary>
    public static IEnumerable<ShiftModel2> ToEntities(this IEnumerable<ShiftModelDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<ShiftModelDto> ToDtos(this IEnumerable<ShiftModel2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
