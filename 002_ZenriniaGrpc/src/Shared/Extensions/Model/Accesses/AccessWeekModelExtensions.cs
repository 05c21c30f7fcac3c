/*
 * Converts access week models between the gRPC DTO and the domain entity. A week model holds a
 * description plus eight model ids: one for each weekday and one for holidays. Each id is copied
 * to the property with the same name, and nothing checks that it refers to an existing model. The
 * sequence helpers call ToArray, so every element is converted before they return.
 */
namespace Zenrinia.Grpc.Shared.Extensions.Model.Accesses
{
    public static class AccessWeekModelExtensions
    {
        /// <summary>
        /// An id that is zero or unset is copied as it is.
        /// </summary>
        public static Gallerio.Zenrinia.DomainModel.Accesses.AccessWeekModel2 ToEntity(this Grpc.Model.Accesses.AccessWeekModelDto dto)
        {
            return new Gallerio.Zenrinia.DomainModel.Accesses.AccessWeekModel2()
            {
                Id = dto.Id,
                IdCompany = dto.IdCompany,
                Description = dto.Description,
                IdMondayModel = dto.IdMondayModel,
                IdTuesdayModel = dto.IdTuesdayModel,
                IdWednesdayModel = dto.IdWednesdayModel,
                IdThursdayModel = dto.IdThursdayModel,
                IdFridayModel = dto.IdFridayModel,
                IdSaturdayModel = dto.IdSaturdayModel,
                IdSundayModel = dto.IdSundayModel,
                IdHolidayModel = dto.IdHolidayModel
            };
        }

        /// <summary>
        /// The properties are listed in a different order from ToEntity, but each one is paired by
        /// name. When adding a field, check both methods so that no day is dropped or swapped.
        /// </summary>
        public static Grpc.Model.Accesses.AccessWeekModelDto ToDto(this Gallerio.Zenrinia.DomainModel.Accesses.AccessWeekModel2 entity)
        {
            return new Grpc.Model.Accesses.AccessWeekModelDto()
            {
                Id = entity.Id,
                IdCompany = entity.IdCompany,
                IdFridayModel = entity.IdFridayModel,
                IdMondayModel = entity.IdMondayModel,
                IdSaturdayModel = entity.IdSaturdayModel,
                IdSundayModel = entity.IdSundayModel,
                IdThursdayModel = entity.IdThursdayModel,
                IdTuesdayModel = entity.IdTuesdayModel,
                IdWednesdayModel = entity.IdWednesdayModel,
                IdHolidayModel = entity.IdHolidayModel,
                Description = entity.Description,
            };
        }

        /// <summary>
        /// Eager: the whole source is enumerated once, before returning.
        /// </summary>
        public static IEnumerable<Zenrinia.Grpc.Model.Accesses.AccessWeekModelDto> ToDtos(this IEnumerable<Gallerio.Zenrinia.DomainModel.Accesses.AccessWeekModel2> entities)
        {
            return entities.Select(o => o.ToDto()).ToArray();
        }

        public static IEnumerable<Gallerio.Zenrinia.DomainModel.Accesses.AccessWeekModel2> ToEntities(this IEnumerable<Zenrinia.Grpc.Model.Accesses.AccessWeekModelDto> entities)
        {
            return entities.Select(o => o.ToEntity()).ToArray();
        }
    }
}
