/*
 * Maps reclassification schema operations between the gRPC DTO and the domain entity. Each
 * operation links a schema to a source voice and a target voice by identifier. OperationType is
 * cast by numeric value, and the condition is copied unchanged. The collection methods convert
 * eagerly.
 */
using Zenrinia.Grpc.Model.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

public static class ReclassificationSchemaOperationExtensions
{
    public static ReclassificationSchemaOperation2 ToEntity(this ReclassificationSchemaOperationDto dto)
        => new ReclassificationSchemaOperation2()
        {
            Id = dto.Id,
            IdReclassificationSchema = dto.IdReclassificationSchema,
            IdVoiceSource = dto.IdVoiceSource,
            IdVoiceTarget = dto.IdVoiceTarget,
            OperationType = (global::Gallerio.Zenrinia.DomainModel.Attendance.ReclassificationSchemaOperationType2)dto.OperationType,
            Condition = dto.Condition
        };

    public static ReclassificationSchemaOperationDto ToDto(this ReclassificationSchemaOperation2 entity)
        => new ReclassificationSchemaOperationDto()
        {
            Id = entity.Id,
            IdReclassificationSchema = entity.IdReclassificationSchema,
            IdVoiceSource = entity.IdVoiceSource,
            IdVoiceTarget = entity.IdVoiceTarget,
            OperationType = (global::Zenrinia.Grpc.Model.Attendance.ReclassificationSchemaOperationType)entity.OperationType,
            Condition = entity.Condition
        };

    /// <summary>
    /// ToArray maps every element at call time.
    /// </summary>
    public static IEnumerable<ReclassificationSchemaOperationDto> ToDtos(this IEnumerable<ReclassificationSchemaOperation2> entities)
        => entities.Select(o => o.ToDto()).ToArray();

    public static IEnumerable<ReclassificationSchemaOperation2> ToEntities(
        this IEnumerable<ReclassificationSchemaOperationDto> entities
    )
        => entities.Select(o => o.ToEntity()).ToArray();
}
