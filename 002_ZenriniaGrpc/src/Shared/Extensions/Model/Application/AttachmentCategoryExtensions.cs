/*
 * Maps attachment categories between the domain AttachmentCategory and the gRPC
 * AttachmentCategoryDto, either one object at a time or as sequences that convert lazily.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Grpc.Model.Application;
using System.Linq;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Application;

public static class AttachmentCategoryExtensions {
	/// <summary>
	/// TargetType crosses between the two AttachmentTargetType enums by numeric cast in both
	/// directions. Value 2 on one side is value 2 on the other, whatever the member names are.
	/// </summary>
	public static AttachmentCategory ToEntity(this AttachmentCategoryDto dto) {
		return new AttachmentCategory {
			Name = dto.Name,
			TargetType = (Gallerio.Zenrinia.DomainModel.Application.AttachmentTargetType)dto.TargetType,
			Id = dto.Id,
			IdCompaniesGroup = dto.IdCompaniesGroup,
			IdDomain = dto.IdDomain
		};
	}
	
	public static AttachmentCategoryDto ToDto(this AttachmentCategory entity) {
		return new AttachmentCategoryDto() {
			Name = entity.Name,
			TargetType = (Zenrinia.Grpc.Model.Application.AttachmentTargetType)entity.TargetType,
			Id = entity.Id,
			IdCompaniesGroup = entity.IdCompaniesGroup,
			IdDomain = entity.IdDomain
		};
	}
	
	public static IEnumerable<AttachmentCategoryDto> ToDtos(this IEnumerable<AttachmentCategory> entities) {
		return entities.Select(o => o.ToDto());
	}

	/// <summary>
	/// The conversion runs only when the returned sequence is enumerated, and it runs again on
	/// every pass.
	/// </summary>
	public static IEnumerable<AttachmentCategory> ToEntities(this IEnumerable<AttachmentCategoryDto> entities) {
		return entities.Select(o => o.ToEntity());
	}
}
