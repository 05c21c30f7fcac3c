/*
 * Maps one time slot of a TMC access week model between TmcAccessWeekModelItemDto and
 * TmcAccessWeekModelItem, in both directions. A slot is a from time and a to time plus eight day
 * flags, Monday through Sunday and holidays, each copied unchanged. The times use
 * AsLocalTimeNotNull inbound and AsTimestampUtc outbound, the same pair as the access day bands.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Zenrinia.Grpc.Model.AccessesTmc;

namespace Zenrinia.Grpc.Shared.Extensions.Model.AccessesTmc
{
    public static class TmcAccessWeekModelItemExtensions
    {
        //Dto -> Entity
        public static TmcAccessWeekModelItem ToEntity(this TmcAccessWeekModelItemDto dto)
        {
            var entity = new TmcAccessWeekModelItem();

            entity.Id = dto.Id;
            entity.IdTmcAccessWeekModel = dto.IdTmcAccessWeekModel;
            // FromTime and ToTime are converted separately, and no order between them is enforced
            // here, so a slot whose end comes before its start passes through as it is.
            entity.FromTime = dto.FromTime.AsLocalTimeNotNull();
            entity.ToTime = dto.ToTime.AsLocalTimeNotNull();
            entity.OnMonday = dto.OnMonday;
            entity.OnTuesday = dto.OnTuesday;
            entity.OnWednesday = dto.OnWednesday;
            entity.OnThursday = dto.OnThursday;
            entity.OnFriday = dto.OnFriday;
            entity.OnSaturday = dto.OnSaturday;
            entity.OnSunday = dto.OnSunday;
            entity.OnHoliday = dto.OnHoliday;

            return entity;
        }

        //Entity -> Dto
        public static TmcAccessWeekModelItemDto ToDto(this TmcAccessWeekModelItem entity)
        {
            var dto = new TmcAccessWeekModelItemDto();

            dto.Id = entity.Id;
            dto.IdTmcAccessWeekModel = entity.IdTmcAccessWeekModel;
            dto.FromTime = entity.FromTime.AsTimestampUtc();
            dto.ToTime = entity.ToTime.AsTimestampUtc();
            dto.OnMonday = entity.OnMonday;
            dto.OnTuesday = entity.OnTuesday;
            dto.OnWednesday = entity.OnWednesday;
            dto.OnThursday = entity.OnThursday;
            dto.OnFriday = entity.OnFriday;
            dto.OnSaturday = entity.OnSaturday;
            dto.OnSunday = entity.OnSunday;
            dto.OnHoliday = entity.OnHoliday;

            return dto;
        }
    }
}
