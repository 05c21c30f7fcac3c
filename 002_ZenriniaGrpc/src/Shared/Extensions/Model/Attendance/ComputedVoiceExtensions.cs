/*
 * Moves computed voices between ComputedVoice2 and ComputedVoiceDto. Only ComputingType needs more
 * than a copy: it is cast between the two unit-type enums by numeric value, in both directions.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Model.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

/// <summary>
/// Maps ComputedVoice2 to and from ComputedVoiceDto.
/// </summary>
public static class ComputedVoiceExtensions
{
    /// <summary>
    /// Code and Description are taken as sent. The ComputingType cast accepts any number without
    /// checking it.
    /// </summary>
    public static ComputedVoice2 ToEntity(this ComputedVoiceDto dto)
        => new ComputedVoice2()
        {
            Id = dto.Id,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            Code = dto.Code,
            Description = dto.Description,
            ShowInStats = dto.ShowInStats,
            ComputingType = (global::Gallerio.Zenrinia.DomainModel.Attendance.ComputedVoiceUnitType2)dto.ComputingType,
        };

    /// <summary>
    /// A null Code or Description becomes string.Empty. ShowInStats and the ids are copied
    /// unchanged.
    /// </summary>
    public static ComputedVoiceDto ToDto(this ComputedVoice2 entity)
        => new ComputedVoiceDto()
        {
            Id = entity.Id,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            Code = entity.Code ?? string.Empty,
            Description = entity.Description ?? string.Empty,
            ShowInStats = entity.ShowInStats,
            ComputingType = (global::Zenrinia.Grpc.Model.Attendance.ComputedVoiceUnitType)entity.ComputingType,
        };

    /// <summary>
    /// Maps all DTOs now, into an array.
    /// </summary>
    public static IEnumerable<ComputedVoice2> ToEntities(this IEnumerable<ComputedVoiceDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// Maps toward DTOs eagerly, into an array.
    /// </summary>
    public static IEnumerable<ComputedVoiceDto> ToDtos(this IEnumerable<ComputedVoice2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
