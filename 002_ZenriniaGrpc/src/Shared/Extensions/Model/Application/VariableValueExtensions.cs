/*
 * Converts variable values between the gRPC DTO and the domain entity, copying five properties
 * directly. The DTO property IdVariableValidity maps to the entity property IdVariablesValidity,
 * so a rename on either side must keep the two paired. The sequence helpers return lazy Select
 * queries, so they convert only on enumeration and again on each pass.
 */
namespace Zenrinia.Grpc.Shared.Extensions.Model.Application
{
    public static class VariableValueExtensions
    {
        /// <summary>
        /// Value is assigned directly with no conversion, so an empty value stays empty.
        /// </summary>
        public static Gallerio.Zenrinia.DomainModel.Application.VariableValue2 ToEntity(this Grpc.Model.Application.VariableValueDto dto)
        {
            return new Gallerio.Zenrinia.DomainModel.Application.VariableValue2()
            {
                Id = dto.Id,
                IdDomain = dto.IdDomain,
                IdVariable = dto.IdVariable,
                IdVariablesValidity = dto.IdVariableValidity,
                Value = dto.Value,
            };
        }

        public static Grpc.Model.Application.VariableValueDto ToDto(this Gallerio.Zenrinia.DomainModel.Application.VariableValue2 entity)
        {
            return new Grpc.Model.Application.VariableValueDto()
            {
                Id = entity.Id,
                IdDomain = entity.IdDomain,
                IdVariable = entity.IdVariable,
                IdVariableValidity = entity.IdVariablesValidity,
                Value = entity.Value,
            };
        }

        /// <summary>
        /// Deferred: elements are converted only when the result is enumerated.
        /// </summary>
        public static IEnumerable<Grpc.Model.Application.VariableValueDto> ToDtos(this IEnumerable<Gallerio.Zenrinia.DomainModel.Application.VariableValue2> entities)
        {
            return entities.Select(o => o.ToDto());
        }

        public static IEnumerable<Gallerio.Zenrinia.DomainModel.Application.VariableValue2> ToEntities(this IEnumerable<Grpc.Model.Application.VariableValueDto> entities)
        {
            return entities.Select(o => o.ToEntity());
        }
    }
}
