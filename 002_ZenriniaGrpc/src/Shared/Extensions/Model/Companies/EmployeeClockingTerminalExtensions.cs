/*
 * Maps a record holding Id, IdEmployee and IdClockingTerminal between EmployeeClockingTerminal2
 * and EmployeeClockingTerminalDto, copying each value unchanged. Neither referenced id is checked
 * here.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Model.Companies;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Companies
{
    public static class EmployeeClockingTerminalExtensions 
    {
        public static EmployeeClockingTerminal2 ToEntity(this EmployeeClockingTerminalDto dto) 
            => new EmployeeClockingTerminal2 
            { 
                Id =  dto.Id,
                IdClockingTerminal =  dto.IdClockingTerminal,
                IdEmployee =  dto.IdEmployee
            };

        public static EmployeeClockingTerminalDto ToDto(this EmployeeClockingTerminal2 entity) 
            => new EmployeeClockingTerminalDto 
            { 
                 Id = entity.Id, 
                 IdClockingTerminal = entity.IdClockingTerminal, 
                 IdEmployee = entity.IdEmployee
            };

        /// <summary>
        /// ToArray maps every element at call time and returns an array independent of the source;
        /// an empty source gives an empty array.
        /// </summary>
        public static IEnumerable<EmployeeClockingTerminalDto> ToDtos(this IEnumerable<EmployeeClockingTerminal2> entities) 
            => entities.Select( o => o.ToDto()).ToArray( );

        /// <summary>
        /// Same eager conversion inbound, producing a new EmployeeClockingTerminal2 per element.
        /// </summary>
        public static IEnumerable<EmployeeClockingTerminal2> ToEntities(this IEnumerable<EmployeeClockingTerminalDto> entities) 
            => entities.Select( o => o.ToEntity()).ToArray( );
    }
}
