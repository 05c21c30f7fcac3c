/*
 * Copies one employee's worked-day and absence-day counts from WorkedDaysEmployeeDto into
 * WorkedDaysEmployeeData; WorkedDaysDataExtensions calls it for each entry of a WorkedDaysDto.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Data.Stats.WorkedDays;
using Zenrinia.Grpc.Services.Stats;

namespace Zenrinia.Grpc.Shared.Extensions.Dto.Stats
{
    public static class WorkedDaysEmployeeDataExtensions
    {
        //Dto -> Entity
        public static WorkedDaysEmployeeData ToEntity(this WorkedDaysEmployeeDto dto)
        {
            var entity = new WorkedDaysEmployeeData();

            entity.IdEmployee = dto.IdEmployee;
            entity.WorkedDaysCount = dto.WorkedDaysCount;
            entity.AbsenceDaysCount = dto.AbsenceDaysCount;

            return entity;
        }
    }
}
