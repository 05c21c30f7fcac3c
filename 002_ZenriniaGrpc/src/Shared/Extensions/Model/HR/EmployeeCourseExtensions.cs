/*
 * Converts a course record tied to one employee and a source course between EmployeeCourseDto and
 * the EmployeeCourse2 entity. CompletionDate and ExpiryDate pass through the NoUtc date helpers in
 * each direction, while UserDefinedExpiryDate is assigned directly. As with courses, ValidityDays
 * and ValidityMonths are written as zero and never read back. The collection methods return
 * arrays.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;
using System.Collections.Generic;
using System.Linq;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class EmployeeCourseExtensions
    {
        //Dto -> Entity
        public static EmployeeCourse2 ToEntity(this EmployeeCourseDto dto)
        {
            var entity = new EmployeeCourse2();
            entity.Id = dto.Id;
            entity.IdDomain = dto.IdDomain;
            entity.IdEmployee = dto.IdEmployee;
            entity.IdSourceCourse = dto.IdSourceCourse;
            entity.Code = dto.Code;
            // CompletionDate and ExpiryDate use AsDateNoUtc here and AsTimestampNoUtc in ToDto,
            // the same pairing DueDate uses for its ExpiryDate.
            entity.CompletionDate = dto.CompletionDate.AsDateNoUtc();
            entity.Name = dto.Name;
            entity.Minutes = dto.Minutes;
            entity.Remarks = dto.Remarks;

            entity.ExpiryDate = dto.ExpiryDate.AsDateNoUtc();
            entity.ValidityYears = dto.ValidityYears;
            entity.CustomExpiryImminentDays = dto.CustomExpiryImminentDays;
            entity.ForSecurity = dto.ForSecurity;
            entity.UserDefinedExpiryDate = dto.UserDefinedExpiryDate;

            return entity;           
        }

        //Entity -> Dto
        public static EmployeeCourseDto ToDto(this EmployeeCourse2 entity)
        {
            var dto = new EmployeeCourseDto();

            dto.Code = entity.Code;
            dto.CompletionDate = entity.CompletionDate.AsTimestampNoUtc();
            dto.CustomExpiryImminentDays = entity.CustomExpiryImminentDays;
            dto.ExpiryDate = entity.ExpiryDate.AsTimestampNoUtc();
            dto.ForSecurity = entity.ForSecurity;
            dto.Id = entity.Id;
            dto.IdDomain = entity.IdDomain;
            dto.IdEmployee = entity.IdEmployee;
            dto.IdSourceCourse = entity.IdSourceCourse;
            dto.Minutes = entity.Minutes;
            dto.Name = entity.Name;
            // Remarks is the only string defaulted to empty; a null Code or Name is assigned as it
            // is.
            dto.Remarks = entity.Remarks ?? string.Empty;
            dto.UserDefinedExpiryDate = entity.UserDefinedExpiryDate;

            // For example, an entity with ValidityYears 3 yields a DTO with days 0, months 0 and
            // years 3. ToEntity ignores any days or months a caller sends.
            dto.ValidityDays = 0;
            dto.ValidityMonths = 0;
            dto.ValidityYears = entity.ValidityYears;

            return dto;
        }

        //Entity -> Dto
        public static IEnumerable<EmployeeCourseDto> ToDtos(this IEnumerable<EmployeeCourse2> entities)
        {
            return entities
                .Select(o => o.ToDto())
                .ToArray();
        }

        public static IEnumerable<EmployeeCourse2> ToEntities(this IEnumerable<EmployeeCourseDto> entities)
        {
            return entities
                .Select(o => o.ToEntity())
                .ToArray();
        }        
    }
}
