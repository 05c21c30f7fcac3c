/*
 * Maps a user's company assignment between UserAssignedCompany2 and UserAssignedCompanyDto,
 * copying the ids and the assigned categories and employees directly.
 */
using Gallerio.Zenrinia.DomainModel.Application;

using System.Collections.Generic;
using System.Linq;

using TEM = Zenrinia.Grpc.Model;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Application;

public static class UserAssignedCompanyExtensions
{
    public static UserAssignedCompany2 ToEntity(this TEM.Application.UserAssignedCompanyDto dto)
    {
        // AssignedCategories and AssignedEmployees are handed over without any conversion.
        return new()
        {
            AssignedCategories = dto.AssignedCategories,
            AssignedEmployees = dto.AssignedEmployees,
            Id = dto.Id,
            IdUser = dto.IdUser,
            IdCompany = dto.IdCompany,
        };
    }

    public static TEM.Application.UserAssignedCompanyDto ToDto(this UserAssignedCompany2 entity)
    {
        return new()
        {
            Id = entity.Id,
            IdUser = entity.IdUser,
            IdCompany = entity.IdCompany,
            AssignedCategories = entity.AssignedCategories,
            AssignedEmployees = entity.AssignedEmployees,
        };
    }

    /// <summary>
    /// Unlike the ToArray-backed helpers in most other classes, these return lazy queries.
    /// Conversion runs again each time the result is enumerated, and later changes to the source
    /// show up.
    /// </summary>
    public static IEnumerable<TEM.Application.UserAssignedCompanyDto> ToDtos(this IEnumerable<UserAssignedCompany2> entities) =>
         entities.Select(o => o.ToDto());

    public static IEnumerable<UserAssignedCompany2> ToEntities(this IEnumerable<TEM.Application.UserAssignedCompanyDto> entities) =>
         entities.Select(o => o.ToEntity());
}
