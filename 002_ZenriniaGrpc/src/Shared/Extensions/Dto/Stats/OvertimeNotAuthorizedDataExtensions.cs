/*
 * Maps OvertimeNotAuthorizedDto messages into OvertimeNotAuthorizedData, each holding an employee
 * id, a day and its not-authorized overtime value, either singly or as a lazy sequence.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Data.Stats.OvertimeNotAuthorized;
using Zenrinia.Grpc.Services.Stats;

namespace Zenrinia.Grpc.Shared.Extensions.Dto.Stats
{
    public static class OvertimeNotAuthorizedDataExtensions
    {
        //Dto -> Entity
        public static OvertimeNotAuthorizedData ToEntity(this OvertimeNotAuthorizedDto dto)
        {
            var entity = new OvertimeNotAuthorizedData();

            entity.IdEmployee = dto.IdEmployee;
            // The day goes through AsDateNoUtcNotNull, the date-only form, not the local-time
            // conversion used for time bands.
            entity.DayDate = dto.DayDate.AsDateNoUtcNotNull();
            entity.OvertimeNotAuthorized = dto.OvertimeNotAuthorized;

            return entity;
        }

        public static IEnumerable<OvertimeNotAuthorizedData> ToEntities(this IEnumerable<OvertimeNotAuthorizedDto> dtos)
        {
            return dtos.Select(o => o.ToEntity());
        }
    }
}
