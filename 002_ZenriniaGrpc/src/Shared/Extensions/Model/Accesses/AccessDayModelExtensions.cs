/*
 * Converts access day models between the gRPC DTO and the domain entity, copying only Id,
 * IdCompany and Description. The sequence helpers convert every element before returning. The
 * short name Grpc.Model resolves through the enclosing Zenrinia namespace to Zenrinia.Grpc.Model,
 * so a nearer namespace named Grpc would change which types these signatures bind to.
 */
namespace Zenrinia.Grpc.Shared.Extensions.Model.Accesses
{
    public static class AccessDayModelExtensions
    {
        /// <summary>
        /// Any other property on the entity keeps its default value.
        /// </summary>
        public static Gallerio.Zenrinia.DomainModel.Accesses.AccessDayModel2 ToEntity(this Grpc.Model.Accesses.AccessDayModelDto dto)
        {
            return new Gallerio.Zenrinia.DomainModel.Accesses.AccessDayModel2()
            {
                Id = dto.Id,
                IdCompany = dto.IdCompany,
                Description = dto.Description,
            };
        }

        public static Grpc.Model.Accesses.AccessDayModelDto ToDto(this Gallerio.Zenrinia.DomainModel.Accesses.AccessDayModel2 entity)
        {
            return new Grpc.Model.Accesses.AccessDayModelDto()
            {
                Description = entity.Description,
                Id = entity.Id,
                IdCompany = entity.IdCompany,
            };
        }

        /// <summary>
        /// An empty sequence yields an empty array.
        /// </summary>
        public static IEnumerable<Grpc.Model.Accesses.AccessDayModelDto> ToDtos(this IEnumerable<Gallerio.Zenrinia.DomainModel.Accesses.AccessDayModel2> entities)
        {
            return entities.Select(o => o.ToDto()).ToArray();
        }

        public static IEnumerable<Gallerio.Zenrinia.DomainModel.Accesses.AccessDayModel2> ToEntities(this IEnumerable<Grpc.Model.Accesses.AccessDayModelDto> entities)
        {
            return entities.Select(o => o.ToEntity()).ToArray();
        }
    }
}
