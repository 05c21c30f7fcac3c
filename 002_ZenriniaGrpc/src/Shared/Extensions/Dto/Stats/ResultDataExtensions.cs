/*
 * Builds ResultData entries, each an employee, a day, a base voice id and a time in minutes, from
 * ResultDto messages, either singly or as a lazy sequence.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Data.Stats.Results;
using Zenrinia.Grpc.Services.Stats;

namespace Zenrinia.Grpc.Shared.Extensions.Dto.Stats
{
    public static class ResultDataExtensions
    {
        //Dto -> Entity
        public static ResultData ToEntity(this ResultDto dto)
        {
            var entity = new ResultData();

            entity.IdEmployee = dto.IdEmployee;
            entity.DayDate = dto.DayDate.AsDateNoUtcNotNull();
            entity.IdBaseVoice = dto.IdBaseVoice;
            // TimeMinutes is copied as a plain number with no unit change, so 90 arrives as 90.
            entity.TimeMinutes = dto.TimeMinutes;

            return entity;
        }

        public static IEnumerable<ResultData> ToEntities(this IEnumerable<ResultDto> dtos)
        {
            return dtos.Select(o => o.ToEntity());
        }
    }
}
