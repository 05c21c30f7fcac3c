/*
 * Maps TMC access profiles, together with their list of authorization-group items, between
 * TmcAccessProfileDto and TmcAccessProfile. The items are built inline in both directions rather
 * than through a separate mapper. Inbound, the item list is always turned into a new list with
 * ToList. Outbound, a null name becomes an empty string and a null item list becomes an empty
 * message list.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Zenrinia.Grpc.Model.AccessesTmc;

namespace Zenrinia.Grpc.Shared.Extensions.Model.AccessesTmc
{
    public static class TmcAccessProfileExtensions
    {
        //Dto -> Entity
        public static TmcAccessProfile ToEntity(this TmcAccessProfileDto dto)
        {
            var entity = new TmcAccessProfile();

            entity.Id = dto.Id;
            entity.Name = dto.Name;
            entity.IdCompany = dto.IdCompany;
            // Each call builds a new item list that copies only the three ids of each item; a
            // message with no items gives an empty list.
            entity.Items = dto.Items.Select(o => new TmcAccessProfileItem
            {
                Id = o.Id,
                IdTmcAccessProfile = o.IdTmcAccessProfile,
                IdTmcAccessAuthGroup = o.IdTmcAccessAuthGroup,
            }).ToList();

            return entity;
        }

        //Entity -> Dto
        public static TmcAccessProfileDto ToDto(this TmcAccessProfile entity)
        {
            var dto = new TmcAccessProfileDto();

            dto.Id = entity.Id;
            dto.Name = entity.Name ?? string.Empty;
            dto.IdCompany = entity.IdCompany;
            // A null entity item list leaves the message list empty, so after a round trip both
            // null and empty come back as an empty list.
            if (entity.Items != null)
                dto.Items.AddRange(entity.Items.Select(o => new TmcAccessProfileItemDto
                {
                    Id = o.Id,
                    IdTmcAccessProfile = o.IdTmcAccessProfile,
                    IdTmcAccessAuthGroup = o.IdTmcAccessAuthGroup,
                }));

            return dto;
        }

        public static IEnumerable<TmcAccessProfile> ToEntities(this IEnumerable<TmcAccessProfileDto> dtos)
        {
            return dtos.Select(o => o.ToEntity());
        }
    }
}
