/*
 * Converts API application records between the domain ApiApplication2 and the gRPC
 * ApiApplicationDto, field by field, with sequence versions that call the single-item converters
 * on each element.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Grpc.Model.Application;
using System.Linq;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Application;

public static class ApiApplicationExtensions {
	/// <summary>
	/// Copies every field straight across. The application type is cast by its number, not matched
	/// by name, so both enums must keep the same numeric values. A number with no member passes
	/// through as an undefined value.
	/// </summary>
	public static ApiApplication2 ToEntity(this ApiApplicationDto dto) {
		return new ApiApplication2 {
			IdDomain = dto.IdDomain,
			Id = dto.Id,
			IdCompaniesGroup = dto.IdCompaniesGroup,
			ApplicationName = dto.ApplicationName,
			ApplicationType = (Gallerio.Zenrinia.DomainModel.Application.ApiApplicationType2)dto.ApplicationType,
			ClientId = dto.ClientId,
			ClientSecret = dto.ClientSecret,
			Scope = dto.Scope
		};
	}
	
	public static ApiApplicationDto ToDto(this ApiApplication2 entity) {
		return new ApiApplicationDto() {
			ApplicationName = entity.ApplicationName,
			ApplicationType = (Zenrinia.Grpc.Model.Application.ApiApplicationType)entity.ApplicationType,
			// A new application has no client id or secret yet (the server makes them) and may have no scope.
			ClientId = entity.ClientId ?? string.Empty,
			ClientSecret = entity.ClientSecret ?? string.Empty,
			Id = entity.Id,
			IdCompaniesGroup = entity.IdCompaniesGroup,
			IdDomain = entity.IdDomain,
			Scope = entity.Scope ?? string.Empty
		};
	}
	
	/// <summary>
	/// Select is deferred, so nothing is converted until the result is enumerated. Each enumeration
	/// builds new DTOs. A null element throws when its ToDto reads it.
	/// </summary>
	public static IEnumerable<ApiApplicationDto> ToDtos(this IEnumerable<ApiApplication2> entities) {
		return entities.Select(o => o.ToDto());
	}

	public static IEnumerable<ApiApplication2> ToEntities(this IEnumerable<ApiApplicationDto> entities) {
		return entities.Select(o => o.ToEntity());
	}
}
