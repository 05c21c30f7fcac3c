/*
 * Converts TMC access authorization groups, together with their nested items, between the gRPC DTO
 * and the domain entity. In ToEntity, each DTO item becomes a new entity item in a fresh list.
 * ToDto adds items one by one to the Items collection of the new DTO. Unlike most other mappers
 * here, the sequence helpers return lazy Select queries rather than arrays.
 */
using System.Linq;
using Zenrinia.Grpc.Model.AccessesTmc;

namespace Zenrinia.Grpc.Shared.Extensions.Model.AccessesTmc
{
    public static class TmcAccessAuthGroupExtensions
    {
        public static Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessAuthGroup ToEntity(this Grpc.Model.AccessesTmc.TmcAccessAuthGroupDto dto)
        {
            // dto.Items is projected without a null check, so it must not be null. Each item's
            // IdTmcAccessAuthGroup is copied from the item rather than taken from the group's Id,
            // so a mismatched value is kept.
            Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessAuthGroup e = new Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessAuthGroup()
            {
                Id = dto.Id,
                IdCompany = dto.IdCompany,
                IdClockingTerminal = dto.IdClockingTerminal,
                LogicId = dto.LogicId,
                Items = dto.Items.Select(dtoItem => new Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessAuthGroupItem
                {
                    Id = dtoItem.Id,
                    IdTmcAccessAuthGroup = dtoItem.IdTmcAccessAuthGroup,
                    IdTmcAccessWeekModel = dtoItem.IdTmcAccessWeekModel,
                }).ToList(),
                Name = dto.Name,
            };
            return e;
        }

        public static TmcAccessAuthGroupDto ToDto(this Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessAuthGroup entity)
        {
            TmcAccessAuthGroupDto dto = new TmcAccessAuthGroupDto()
            {
                Id = entity.Id,
                IdClockingTerminal = entity.IdClockingTerminal,
                IdCompany = entity.IdCompany,
                LogicId = entity.LogicId,
                Name = entity.Name,
            };

            // A null Items list on the entity produces a DTO with no items instead of an
            // exception.
            if (entity.Items != null)
                foreach (var item in entity.Items)
                {
                    // This assumes that a newly constructed DTO already has a non-null Items
                    // collection that can be added to.
                    dto.Items.Add(new TmcAccessAuthGroupItemDto()
                    {
                        Id = item.Id,
                        IdTmcAccessAuthGroup = item.IdTmcAccessAuthGroup,
                        IdTmcAccessWeekModel = item.IdTmcAccessWeekModel
                    });

                }


            return dto;
        }

        /// <summary>
        /// No ToArray here, so conversion runs each time the result is enumerated, and each pass
        /// creates new DTO objects. A null element fails only when enumeration reaches it.
        /// </summary>
        public static IEnumerable<Grpc.Model.AccessesTmc.TmcAccessAuthGroupDto> ToDtos(this IEnumerable<Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessAuthGroup> entities)
        {
            return entities.Select(o => o.ToDto());
        }

        /// <summary>
        /// Lazy as well: the DTOs are read when the result is enumerated, not when this method is
        /// called.
        /// </summary>
        public static IEnumerable<Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessAuthGroup> ToEntities(this IEnumerable<Grpc.Model.AccessesTmc.TmcAccessAuthGroupDto> entities)
        {
            return entities.Select(o => o.ToEntity());
        }
    }
}
