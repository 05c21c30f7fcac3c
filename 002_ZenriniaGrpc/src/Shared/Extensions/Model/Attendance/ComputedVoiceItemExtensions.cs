/*
 * Converts computed voice items between the gRPC DTO and the domain entity, one field at a time,
 * in both directions. Single-item ToEntity and ToDto do the work, and the collection methods apply
 * them to each element. Identifiers and the formula are copied unchanged. The computation type is
 * the only field that changes type.
 */
using Zenrinia.Grpc.Model.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

public static class ComputedVoiceItemExtensions
{
    public static ComputedVoiceItem2 ToEntity(this ComputedVoiceItemDto dto)
        => new ComputedVoiceItem2()
        {
            Id = dto.Id,
            IdBaseVoice = dto.IdBaseVoice,
            Formula = dto.Formula,
            IdComputedVoice = dto.IdComputedVoice,
            ComputationType = (global::Gallerio.Zenrinia.DomainModel.Attendance.ComputationVoiceType2)dto.ComputationType
        };

    public static ComputedVoiceItemDto ToDto(this ComputedVoiceItem2 entity)
        => new ComputedVoiceItemDto()
        {
            Id = entity.Id,
            IdComputedVoice = entity.IdComputedVoice,
            IdBaseVoice = entity.IdBaseVoice,
            ComputationType = (global::Zenrinia.Grpc.Model.Attendance.ComputationVoiceType)entity.ComputationType,
            Formula = entity.Formula
        };

    /// <summary>
    /// ToArray converts every element at call time rather than on later enumeration. A null element
    /// therefore throws at this point. A null sequence throws in Select.
    /// </summary>
    public static IEnumerable<ComputedVoiceItemDto> ToDtos(this IEnumerable<ComputedVoiceItem2> entities)
        => entities.Select(o => o.ToDto()).ToArray();

    public static IEnumerable<ComputedVoiceItem2> ToEntities(this IEnumerable<ComputedVoiceItemDto> entities)
        => entities.Select(o => o.ToEntity()).ToArray();
}
