/*
 * Turns AbsentPresentDto messages from the employee service into AbsentPresentData for the
 * attendance layer, either singly or as a lazily mapped sequence.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Data.Attendance;
using Zenrinia.Grpc.Services.Companies.Employee;

namespace Zenrinia.Grpc.Shared.Extensions.Dto.Companies
{
    public static class AbsentPresentDataExtensions
    {
        //Dto -> Entity
        public static AbsentPresentData ToEntity(this AbsentPresentDto dto)
        {
            var entity = new AbsentPresentData();

            entity.IdEmployee = dto.IdEmployee;
            entity.IsPresent = dto.IsPresent;
            // The last clock-in and clock-out times go through AsLocalTime, not through the
            // AsLocalTimeNotNull form that the band mappers use.
            entity.LastClockIn = dto.LastClockIn.AsLocalTime();
            entity.LastClockOut = dto.LastClockOut.AsLocalTime();
            entity.AbsenceProofs = dto.AbsenceProofs;
            // The causal id and both terminal ids are copied as they are, and no check ties them
            // to IsPresent.
            entity.IdClockingCausal = dto.IdClockingCausal;
            entity.TerminalId = dto.TerminalId;
            entity.AccessTerminalId = dto.AccessTerminalId;

            return entity;
        }

        public static IEnumerable<AbsentPresentData> ToEntities(this IEnumerable<AbsentPresentDto> dtos)
        {
            return dtos.Select(o => o.ToEntity());
        }
    }
}
