/*
 * Converts a WorkedDaysDto into WorkedDaysData: it keeps AllDaysCount and maps every employee
 * result through WorkedDaysEmployeeDataExtensions.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Data.Stats.WorkedDays;
using Zenrinia.Grpc.Services.Stats;

namespace Zenrinia.Grpc.Shared.Extensions.Dto.Stats
{
    public static class WorkedDaysDataExtensions
    {
        //Dto -> Entity
        public static WorkedDaysData ToEntity(this WorkedDaysDto dto)
        {
            var entity = new WorkedDaysData();

            entity.AllDaysCount = dto.AllDaysCount;
            // ToList runs the mapping at once, so the entity holds its own list instead of a
            // deferred query.
            entity.EmployeeData = dto.EmployeesResults.Select(o => o.ToEntity()).ToList();

            return entity;
        }
    }
}
