/*
 * Converts data variation entries between the domain DataVariationEntry and the
 * DataVariationEntryDto from the gRPC HR model. Each entry holds a field name with its old and new
 * values and their descriptions.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Grpc.Model.HR;
using System.Linq;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Application;

public static class DataVariationEntryExtensions {
	public static DataVariationEntry ToEntity(this DataVariationEntryDto dto) {
		return new DataVariationEntry {
			FieldName = dto.FieldName,
			Id = dto.Id,
			IdDataVariation = dto.IdDataVariation,
			IdDomain = dto.IdDomain,
			NewValue = dto.NewValue,
			NewValueDescription = dto.NewValueDescription,
			OldValue = dto.OldValue,
			OldValueDescription = dto.OldValueDescription
		};
	}
	
	public static DataVariationEntryDto ToDto(this DataVariationEntry entity) {
		return new DataVariationEntryDto() {
			FieldName = entity.FieldName,
			Id = entity.Id,
			IdDataVariation = entity.IdDataVariation,
			IdDomain = entity.IdDomain,
			NewValue = entity.NewValue,
			NewValueDescription = entity.NewValueDescription,
			OldValue = entity.OldValue,
			OldValueDescription = entity.OldValueDescription
		};
	}
	
	/// <summary>
	/// ToArray converts every element at once, unlike a bare Select. The result is a fixed
	/// snapshot: later changes to the source don't show in it, and a null element throws here
	/// rather than later.
	/// </summary>
	public static IEnumerable<DataVariationEntryDto> ToDtos(this IEnumerable<DataVariationEntry> entities) {
		return entities.Select(o => o.ToDto()).ToArray();
	}

	public static IEnumerable<DataVariationEntry> ToEntities(this IEnumerable<DataVariationEntryDto> entities) {
		return entities.Select(o => o.ToEntity()).ToArray();
	}
}
