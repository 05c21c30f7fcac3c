/*
 * Converts course renewal DTOs into domain entities, inbound only. Identifiers are copied, and the
 * three dates pass through the shared time helpers.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class EmployeeCourseRenewalExtensions
    {
        //Dto -> Entity
        public static EmployeeCourseRenewal2 ToEntity(this EmployeeCourseRenewalDto dto)
        {
            var entity = new EmployeeCourseRenewal2();

            entity.Id = dto.Id;
            entity.IdDomain = dto.IdDomain;
            entity.IdEmployeeCourse = dto.IdEmployeeCourse;
            entity.PreviousExpiry = dto.PreviousExpiry.AsLocalTimeNotNull();
            // RenewalDate goes through the calendar-date helper, while both expiry values use the
            // local-time helper. The two kinds are not interchangeable.
            entity.RenewalDate = dto.RenewalDate.AsDateNoUtcNotNull();
            entity.NewExpiry = dto.NewExpiry.AsLocalTimeNotNull();

            return entity;
        }

        public static IEnumerable<EmployeeCourseRenewal2> ToEntities(this IEnumerable<EmployeeCourseRenewalDto> dtos)
        {
            // Deferred: entities are built only when the result is enumerated.
            return dtos.Select(o => o.ToEntity());
        }
    }
}
