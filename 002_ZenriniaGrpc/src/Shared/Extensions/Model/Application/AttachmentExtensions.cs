/*
 * Converts attachment metadata between the domain Attachment and the gRPC AttachmentDto. The
 * creation time goes through conversion helpers, and the sequence versions apply the single-item
 * converters lazily.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Grpc.Model.Application;
using System.Linq;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Application;

public static class AttachmentExtensions {
	/// <summary>
	/// Created is read through AsLocalTimeNotNull here and written back through AsTimestampUtc in
	/// ToDto. These two helpers form one round trip, so a change to either one shifts the time seen
	/// on the other side.
	/// </summary>
	public static Attachment ToEntity(this AttachmentDto dto) {
		return new Attachment {
			Created = dto.Created.AsLocalTimeNotNull(),
			Description = dto.Description,
			Extension = dto.Extension,
			Id = dto.Id,
			IdAttachmentCategory = dto.IdAttachmentCategory,
			IdCompany = dto.IdCompany,
			IdUserCreated = dto.IdUserCreated,
			Name = dto.Name,
			Path = dto.Path,
			Size = dto.Size,
			SourceFileName = dto.SourceFileName,
			StorageFileName = dto.StorageFileName,
			StoreKey = dto.StoreKey,
			TargetType = (Gallerio.Zenrinia.DomainModel.Application.AttachmentTargetType)dto.TargetType
		};
	}
	
	/// <summary>
	/// The target type is cast by number. No string here is replaced with an empty string, so a
	/// null in the entity reaches the DTO setter as it is.
	/// </summary>
	public static AttachmentDto ToDto(this Attachment entity) {
		return new AttachmentDto() {
			Created = entity.Created.AsTimestampUtc(),
			Description = entity.Description,
			Extension = entity.Extension,
			Id = entity.Id,
			IdAttachmentCategory = entity.IdAttachmentCategory,
			IdCompany = entity.IdCompany,
			IdUserCreated = entity.IdUserCreated,
			Name = entity.Name,
			Path = entity.Path,
			Size = entity.Size,
			SourceFileName = entity.SourceFileName,
			StorageFileName = entity.StorageFileName,
			StoreKey = entity.StoreKey,
			TargetType = (Zenrinia.Grpc.Model.Application.AttachmentTargetType)entity.TargetType
		};
	}
	
	public static IEnumerable<AttachmentDto> ToDtos(this IEnumerable<Attachment> entities) {
		return entities.Select(o => o.ToDto());
	}

	public static IEnumerable<Attachment> ToEntities(this IEnumerable<AttachmentDto> entities) {
		return entities.Select(o => o.ToEntity());
	}
}
