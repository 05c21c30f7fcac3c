/*
 * Turns ActiveEmployeeDto messages from the stats service into ActiveEmployeeData, one per
 * message, with a lazily mapped sequence for lists. Each entry carries an employee id and twelve
 * month values, one field per month, copied unchanged from January to December.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Data.Stats.ActiveEmployees;
using Zenrinia.Grpc.Services.Stats;

namespace Zenrinia.Grpc.Shared.Extensions.Dto.Stats
{
    public static class ActiveEmployeeDataExtensions
    {
        //Dto -> Entity
        public static ActiveEmployeeData ToEntity(this ActiveEmployeeDto dto)
        {
            var entity = new ActiveEmployeeData();

            entity.IdEmployee = dto.IdEmployee;
            // The months are twelve separate fields rather than a list, so a month left out of the
            // copy would leave that entity field at its default.
            entity.January = dto.January;
            entity.February = dto.February;
            entity.March = dto.March;
            entity.April = dto.April;
            entity.May = dto.May;
            entity.June = dto.June;
            entity.July = dto.July;
            entity.August = dto.August;
            entity.September = dto.September;
            entity.October = dto.October;
            entity.November = dto.November;
            entity.December = dto.December;

            return entity;
        }

        public static IEnumerable<ActiveEmployeeData> ToEntities(this IEnumerable<ActiveEmployeeDto> dtos)
        {
            return dtos.Select(o => o.ToEntity());
        }
    }
}
