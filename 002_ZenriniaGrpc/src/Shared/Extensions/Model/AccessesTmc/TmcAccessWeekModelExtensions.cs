/*
 * Maps TMC access week models, including their time-slot items, between TmcAccessWeekModelDto and
 * TmcAccessWeekModel, and hands each item to TmcAccessWeekModelItemExtensions. Direction is cast
 * by numeric value between the domain and message clocking direction enumerations.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Zenrinia.Grpc.Model.AccessesTmc;

namespace Zenrinia.Grpc.Shared.Extensions.Model.AccessesTmc
{
    public static class TmcAccessWeekModelExtensions
    {
        //Dto -> Entity
        public static TmcAccessWeekModel ToEntity(this TmcAccessWeekModelDto dto)
        {
            var entity = new TmcAccessWeekModel();

            entity.Id = dto.Id;
            entity.IdCompany = dto.IdCompany;
            entity.Name = dto.Name;
            entity.Direction = (Gallerio.Zenrinia.DomainModel.Attendance.ClockingDirectionType2)dto.Direction;
            // ToList maps the items at once, so an error in any item shows up here and not on
            // later use.
            entity.Items = dto.Items.Select(o => o.ToEntity()).ToList();

            return entity;
        }

        //Entity -> Dto
        public static TmcAccessWeekModelDto ToDto(this TmcAccessWeekModel entity)
        {
            var dto = new TmcAccessWeekModelDto();

            dto.Id = entity.Id;
            dto.IdCompany = entity.IdCompany;
            // A null name becomes an empty string, and a null item list is skipped, which leaves
            // the message list empty.
            dto.Name = entity.Name ?? string.Empty;
            dto.Direction = (Zenrinia.Grpc.Model.Attendance.ClockingDirectionType)entity.Direction;
            if (entity.Items != null)
                dto.Items.AddRange(entity.Items.Select(o => o.ToDto()));

            return dto;
        }

        public static IEnumerable<TmcAccessWeekModel> ToEntities(this IEnumerable<TmcAccessWeekModelDto> dtos)
        {
            return dtos.Select(o => o.ToEntity());
        }
    }
}
