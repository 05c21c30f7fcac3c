using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Dto.Company;
using Zenrinia.Grpc.Services.Companies.Company.Model;

namespace Zenrinia.Grpc.Shared.Extensions.Dto.Companies
{
    public static class CompanySettingsExtensions
    {
        //Dto -> Entity
        public static CompanySettingsDTO ToEntity(this CompanySettingsDto dto)
        {
            var entity = new CompanySettingsDTO();


            return entity;
        }

        //Entity -> Dto
        public static CompanySettingsDto ToDto(this CompanySettingsDTO entity)
        {
            var dto = new CompanySettingsDto();


            return dto;
        }
    }
}
