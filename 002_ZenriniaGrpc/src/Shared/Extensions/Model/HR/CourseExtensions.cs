/*
 * Converts training courses between CourseDto and the Course2 entity, copying identity, duration,
 * validity, expiry and renewal fields. RenewalMode is an int on the DTO and a CourseRenewalMode
 * enum on the entity. The DTO also has ValidityDays and ValidityMonths, which ToDto always sets to
 * zero and ToEntity never reads, so only ValidityYears carries validity. Both collection methods
 * materialize arrays.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;
using System.Collections.Generic;
using System.Linq;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR 
{
    public static class CourseExtensions
    {
        //Dto -> Entity
        public static Course2 ToEntity(this CourseDto dto)
        {
            var entity = new Course2();

            entity.Id = dto.Id;
            entity.IdDomain = dto.IdDomain;
            entity.IdCompaniesGroup = dto.IdCompaniesGroup;
            entity.Code = dto.Code;
            entity.Minutes = dto.Minutes;
            entity.Name = dto.Name;
            entity.Remarks = dto.Remarks;
            entity.ValidityYears = dto.ValidityYears;

            entity.CustomExpiryImminentDays = dto.CustomExpiryImminentDays;
            entity.ForSecurity = dto.ForSecurity;

            // This is a plain numeric cast. An int with no matching CourseRenewalMode member does
            // not throw; it yields an undefined enum value.
            entity.RenewalMode = (CourseRenewalMode)dto.RenewalMode;
            entity.RenewalTrainingCoursesIds = dto.RenewalTrainingCoursesIds;
            entity.RenewalTrainingMinutes = dto.RenewalTrainingMinutes;
            entity.RenewalYears = dto.RenewalYears;

            return entity;           
        }

        //Entity -> Dto
        public static CourseDto ToDto(this Course2 entity)
        {
            var dto = new CourseDto();

            dto.Code = entity.Code;
            dto.CustomExpiryImminentDays = entity.CustomExpiryImminentDays;
            dto.ForSecurity = entity.ForSecurity;
            dto.Id = entity.Id;
            dto.IdCompaniesGroup = entity.IdCompaniesGroup;
            dto.IdDomain = entity.IdDomain;
            dto.Name = entity.Name;
            dto.Minutes = entity.Minutes;
            // Remarks and RenewalTrainingCoursesIds are the only strings defaulted to empty here;
            // Code and Name are assigned as they are.
            dto.Remarks = entity.Remarks ?? string.Empty;
            dto.RenewalMode = (int)entity.RenewalMode;

            dto.RenewalTrainingCoursesIds = entity.RenewalTrainingCoursesIds ?? string.Empty;
            dto.RenewalTrainingMinutes = entity.RenewalTrainingMinutes;
            dto.RenewalYears = entity.RenewalYears;

            // For example, a DTO with ValidityMonths 6 and ValidityYears 2 becomes an entity with
            // ValidityYears 2, and converting it back gives months 0 and years 2.
            dto.ValidityDays = 0;
            dto.ValidityMonths = 0;
            dto.ValidityYears = entity.ValidityYears;

            return dto;
        }

        //Entity -> Dto
        public static IEnumerable<CourseDto> ToDtos(this IEnumerable<Course2> entities)
        {
            return entities
                .Select(o => o.ToDto())
                .ToArray();
        }

        public static IEnumerable<Course2> ToEntities(this IEnumerable<CourseDto> entities)
        {
            return entities
                .Select(o => o.ToEntity())
                .ToArray();
        }        
    }
}
