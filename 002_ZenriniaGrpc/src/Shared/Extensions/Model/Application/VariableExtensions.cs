/*
 * Converts application variables between Variable2 and VariableDto, copying the name, description
 * and ids directly, and offers lazy sequence helpers.
 */
using Gallerio.Zenrinia.DomainModel.Application;

using System.Collections.Generic;
using System.Linq;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Application;

public static class VariableExtensions
{
    /// <summary>
    /// Grpc.Model resolves to Zenrinia.Grpc.Model from the enclosing namespace, the same types the
    /// other files alias as TEM.
    /// </summary>
    public static Variable2 ToEntity(this Grpc.Model.Application.VariableDto dto)
    {
        return new()
        {
            Name = dto.Name,
            Description = dto.Description,
            Id = dto.Id,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            IdDomain = dto.IdDomain,
        };
    }

    /// <summary>
    /// Mirror of ToEntity, with the same five fields.
    /// </summary>
    public static Grpc.Model.Application.VariableDto ToDto(this Variable2 entity)
    {
        return new()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            Name = entity.Name,
            Description = entity.Description,
        };
    }

    /// <summary>
    /// There is no ToArray here, so the Select is deferred. Each enumeration of the result converts
    /// again and yields new objects, and a null item throws only when it is reached.
    /// </summary>
    public static IEnumerable<Grpc.Model.Application.VariableDto> ToDtos(this IEnumerable<Variable2> entities) =>
        entities.Select(o => o.ToDto());

    public static IEnumerable<Variable2> ToEntities(this IEnumerable<Grpc.Model.Application.VariableDto> entities) =>
        entities.Select(o => o.ToEntity());
}
