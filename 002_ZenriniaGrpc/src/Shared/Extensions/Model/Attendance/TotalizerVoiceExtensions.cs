/*
 * Maps totalizer voice records between TotalizerVoice2 and TotalizerVoiceDto. Each record holds an
 * id, a totalizer definition id, a voice id and an aggregation mode.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Model.Attendance;
using System.Linq;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

public static class TotalizerVoiceExtensions {
	/// <summary>
	/// The aggregation mode is cast by numeric value between VoiceAggregationMode2 and
	/// VoiceAggregationMode. The global:: prefix ties each enum name to its full namespace.
	/// </summary>
	public static TotalizerVoice2 ToEntity(this TotalizerVoiceDto dto) {
		return new TotalizerVoice2 {
			Id = dto.Id,
			IdTotalizerDefinition = dto.IdTotalizerDefinition,
			AggregationMode = (global::Gallerio.Zenrinia.DomainModel.Attendance.VoiceAggregationMode2)dto.AggregationMode,
			IdVoice = dto.IdVoice
		};
	}
	
	public static TotalizerVoiceDto ToDto(this TotalizerVoice2 entity) {
		return new TotalizerVoiceDto() {
			Id = entity.Id,
			IdTotalizerDefinition = entity.IdTotalizerDefinition,
			IdVoice = entity.IdVoice,
			AggregationMode = (global::Zenrinia.Grpc.Model.Attendance.VoiceAggregationMode)entity.AggregationMode
		};
	}
	
	/// <summary>
	/// ToArray makes the conversion eager, so the whole sequence is built once, at the moment of
	/// the call.
	/// </summary>
	public static IEnumerable<TotalizerVoiceDto> ToDtos(this IEnumerable<TotalizerVoice2> entities) {
		return entities.Select(o => o.ToDto()).ToArray();
	}

	public static IEnumerable<TotalizerVoice2> ToEntities(this IEnumerable<TotalizerVoiceDto> entities) {
		return entities.Select(o => o.ToEntity()).ToArray();
	}
}
