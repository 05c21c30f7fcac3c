/*
 * Maps the company print settings, a logo-centering flag and a header text, between the gRPC
 * PrintSettingsDto and PrintSettingsDTO, both ways and field for field.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Dto.Company;
using Zenrinia.Grpc.Services.Companies.Company.Model;

namespace Zenrinia.Grpc.Shared.Extensions.Dto.Companies
{
    public static class PrintSettingsExtensions
    {
        //Dto -> Entity
        public static PrintSettingsDTO ToEntity(this PrintSettingsDto dto)
        {
            var entity = new PrintSettingsDTO();

            entity.CompanyLogoCentered = dto.CompanyLogoCentered;
            entity.CompanyTextHeader = dto.CompanyTextHeader;

            return entity;
        }

        //Entity -> Dto
        public static PrintSettingsDto ToDto(this PrintSettingsDTO entity)
        {
            var dto = new PrintSettingsDto();

            dto.CompanyLogoCentered = entity.CompanyLogoCentered;
            // Null header text is sent as an empty string, and ToEntity keeps it empty, so a round
            // trip turns null into empty.
            dto.CompanyTextHeader = entity.CompanyTextHeader ?? string.Empty;

            return dto;
        }
    }
}
