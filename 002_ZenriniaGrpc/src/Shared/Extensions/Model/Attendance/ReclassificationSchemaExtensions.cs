/*
 * Maps reclassification schema headers between the gRPC DTO and the domain entity, copying the
 * four fields. The collection methods return lazy sequences that convert on each enumeration.
 */
using Zenrinia.Grpc.Model.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

public static class ReclassificationSchemaExtensions
{
    public static ReclassificationSchema2 ToEntity(this ReclassificationSchemaDto dto)
        => new ReclassificationSchema2()
        {
            Id = dto.Id,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            Description = dto.Description,
            ExternalReference = dto.ExternalReference
        };

    public static ReclassificationSchemaDto ToDto(this ReclassificationSchema2 entity)
        => new ReclassificationSchemaDto()
        {
            Id = entity.Id,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            Description = entity.Description,
            ExternalReference = entity.ExternalReference ?? string.Empty
        };

    /// <summary>
    /// With no ToArray, mapping is deferred and repeated on every enumeration.
    /// </summary>
    public static IEnumerable<ReclassificationSchemaDto> ToDtos(this IEnumerable<ReclassificationSchema2> entities)
        => entities.Select(o => o.ToDto());

    public static IEnumerable<ReclassificationSchema2> ToEntities(this IEnumerable<ReclassificationSchemaDto> entities)
        => entities.Select(o => o.ToEntity());
}
