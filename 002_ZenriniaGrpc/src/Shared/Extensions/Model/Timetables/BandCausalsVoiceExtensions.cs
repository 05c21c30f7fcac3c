/*
 * Maps band-causal voice links between the domain entity and the gRPC DTO. Each link ties a daily
 * causal and a total-time causal to a base voice within a companies group. Every id is copied
 * directly, and the collection helpers build arrays eagerly.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps BandCausalsVoice2 to and from BandCausalsVoiceDto.
/// </summary>
public static class BandCausalsVoiceExtensions
{
    /// <summary>
    /// No relation between IdDailyBandCausal and IdTotalTimeBandCausal is enforced. The same id in
    /// both, or zero, is carried over unchanged.
    /// </summary>
    public static BandCausalsVoice2 ToEntity(this BandCausalsVoiceDto dto)
        => new BandCausalsVoice2()
        {
            Id = dto.Id,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            IdDailyBandCausal = dto.IdDailyBandCausal,
            IdTotalTimeBandCausal = dto.IdTotalTimeBandCausal,
            IdBaseVoice = dto.IdBaseVoice,
        };

    public static BandCausalsVoiceDto ToDto(this BandCausalsVoice2 entity)
        => new BandCausalsVoiceDto()
        {
            Id = entity.Id,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            IdDailyBandCausal = entity.IdDailyBandCausal,
            IdTotalTimeBandCausal = entity.IdTotalTimeBandCausal,
            IdBaseVoice = entity.IdBaseVoice,
        };

    public static IEnumerable<BandCausalsVoice2> ToEntities(this IEnumerable<BandCausalsVoiceDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<BandCausalsVoiceDto> ToDtos(this IEnumerable<BandCausalsVoice2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
