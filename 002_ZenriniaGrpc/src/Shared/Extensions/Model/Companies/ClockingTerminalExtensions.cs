/*
 * Converts clocking terminals between ClockingTerminal2 and ClockingTerminalDto by setting
 * properties one by one on a freshly created object. The geolocation data (Latitude, Longitude,
 * ToleranceMetersForGeolocation) and the assigned enter and exit causal ids are copied unchanged.
 * TerminalType is cast across by numeric value, and strings are made non-null only on the way to
 * the DTO.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Services.Companies.ClockingTerminal.Model;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Companies
{
    public static class ClockingTerminalExtensions
    {
        //Dto -> Entity
        public static ClockingTerminal2 ToEntity(this ClockingTerminalDto dto)
        {
            var entity = new ClockingTerminal2();

            entity.Id = dto.Id;
            entity.IdCompany = dto.IdCompany;
            entity.IdAssignedEnterClockingCausal = dto.IdAssignedEnterClockingCausal;
            entity.IdAssignedExitClockingCausal = dto.IdAssignedExitClockingCausal;
            entity.Latitude = dto.Latitude;
            entity.Longitude = dto.Longitude;
            entity.ToleranceMetersForGeolocation = dto.ToleranceMetersForGeolocation;
            // This is a numeric enum cast with no range check, so an unknown terminal type number
            // survives as an undefined ClockingTerminalType2 value.
            entity.TerminalType = (Gallerio.Zenrinia.DomainModel.Companies.ClockingTerminalType2)dto.TerminalType;
            entity.Code = dto.Code;
            entity.Name = dto.Name;
            entity.TerminalId = dto.TerminalId;

            return entity;
        }

        //Entity -> Dto
        public static ClockingTerminalDto ToDto(this ClockingTerminal2 entity)
        {
            var dto = new ClockingTerminalDto();

            dto.Id = entity.Id;
            dto.IdCompany = entity.IdCompany;
            dto.IdAssignedEnterClockingCausal = entity.IdAssignedEnterClockingCausal;
            dto.IdAssignedExitClockingCausal = entity.IdAssignedExitClockingCausal;
            dto.Latitude = entity.Latitude;
            dto.Longitude = entity.Longitude;
            dto.ToleranceMetersForGeolocation = entity.ToleranceMetersForGeolocation;
            dto.TerminalType = (Zenrinia.Grpc.Model.Companies.ClockingTerminalType)entity.TerminalType;
            // Code, Name and TerminalId fall back to string.Empty, so a null on the entity comes
            // back from ToEntity as an empty string.
            dto.Code = entity.Code ?? string.Empty;
            dto.Name = entity.Name ?? string.Empty;
            dto.TerminalId = entity.TerminalId ?? string.Empty;

            return dto;
        }

        public static IEnumerable<ClockingTerminal2> ToEntities(this IEnumerable<ClockingTerminalDto> dtos)
        {
            // There is no ToArray here, unlike the Attendance and Canteen mappers. The sequence is
            // lazy, so each enumeration builds new entities, and a null element throws only when
            // it is reached.
            return dtos.Select(o => o.ToEntity());
        }
    }
}
