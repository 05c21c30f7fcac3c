/*
 * Maps custom configuration records between CustomConfiguration2 and CustomConfigurationDto field
 * by field, with sequence versions that are evaluated lazily.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Grpc.Model.Application;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Application;

public static class CustomConfigurationExtensions {
	/// <summary>
	/// ConfigurationType is cast by numeric value between the two CustomConfigurationType enums.
	/// The other nine properties are copied as they are, nulls included.
	/// </summary>
	public static CustomConfiguration2 ToEntity(this CustomConfigurationDto dto) {
		return new CustomConfiguration2 {
			ConfigurationType = (Gallerio.Zenrinia.DomainModel.Application.CustomConfigurationType)dto.ConfigurationType,
			Details = dto.Details,
			Header = dto.Header,
			Id = dto.Id,
			IdCompaniesGroup = dto.IdCompaniesGroup,
			IdCompany = dto.IdCompany,
			IdDomain = dto.IdDomain,
			IdUser = dto.IdUser,
			Name = dto.Name,
			Tag = dto.Tag
		};
	}
	
	/// <summary>
	/// Tag is the only property that turns from null into an empty string on the way out. A null
	/// tag that makes a round trip comes back as an empty string, not as null.
	/// </summary>
	public static CustomConfigurationDto ToDto(this CustomConfiguration2 entity) {
		return new CustomConfigurationDto() {
			ConfigurationType = (Zenrinia.Grpc.Model.Application.CustomConfigurationType)entity.ConfigurationType,
			Details = entity.Details,
			Header = entity.Header,
			Id = entity.Id,
			IdCompaniesGroup = entity.IdCompaniesGroup,
			IdCompany = entity.IdCompany,
			IdDomain = entity.IdDomain,
			IdUser = entity.IdUser,
			Name = entity.Name,
			Tag = entity.Tag ?? string.Empty
		};
	}
	
	public static IEnumerable<CustomConfigurationDto> ToDtos(this IEnumerable<CustomConfiguration2> entities) {
		return entities.Select(o => o.ToDto());
	}

	public static IEnumerable<CustomConfiguration2> ToEntities(this IEnumerable<CustomConfigurationDto> entities) {
		return entities.Select(o => o.ToEntity());
	}
}
