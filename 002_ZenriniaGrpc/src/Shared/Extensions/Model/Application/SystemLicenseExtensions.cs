/*
 * Converts system-wide license settings between SystemLicense and SystemLicenseDto by copying
 * every module flag and limit directly, and offers sequence versions of both conversions. Unlike
 * LicenseExtensions, it carries no Id or domain ids, only flags and the two maximums.
 */
using Gallerio.Zenrinia.DomainModel.Application;

using System.Collections.Generic;
using System.Linq;

using TEM = Zenrinia.Grpc.Model;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Application;

public static class SystemLicenseExtensions
{
    public static SystemLicense ToEntity(this TEM.Application.SystemLicenseDto dto)
    {
        // MaxComputedEmployees and MaxConcurrentUsers are copied unchanged. Nothing checks their
        // range here, so a zero reaches the entity as it is.
        return new()
        {
            HasAccessesModule = dto.HasAccessesModule,
            HasCanteenModule = dto.HasCanteenModule,
            HasDocsModule = dto.HasDocsModule,
            HasEmployeesPortalExpenseEntriesModule = dto.HasEmployeesPortalExpenseEntriesModule,
            HasEmployeesPortalModule = dto.HasEmployeesPortalModule,
            HasHRModule = dto.HasHRModule,
            HasPlanningModule = dto.HasPlanningModule,
            IsAdministrativeLicense = dto.IsAdministrativeLicense,
            JobAndExpensesModule = dto.JobAndExpensesModule,
            MaxComputedEmployees = dto.MaxComputedEmployees,
            MaxConcurrentUsers = dto.MaxConcurrentUsers,
        };
    }

    public static TEM.Application.SystemLicenseDto ToDto(this SystemLicense entity)
    {
        // Holds the same field set as ToEntity. A field added to only one of the two methods is
        // silently dropped on a round trip.
        return new()
        {
            HasAccessesModule = entity.HasAccessesModule,
            HasCanteenModule = entity.HasCanteenModule,
            HasDocsModule = entity.HasDocsModule,
            HasEmployeesPortalExpenseEntriesModule = entity.HasEmployeesPortalExpenseEntriesModule,
            HasEmployeesPortalModule = entity.HasEmployeesPortalModule,
            HasHRModule = entity.HasHRModule,
            HasPlanningModule = entity.HasPlanningModule,
            IsAdministrativeLicense = entity.IsAdministrativeLicense,
            JobAndExpensesModule = entity.JobAndExpensesModule,
            MaxComputedEmployees = entity.MaxComputedEmployees,
            MaxConcurrentUsers = entity.MaxConcurrentUsers,
        };
    }

    /// <summary>
    /// Both sequence helpers materialise with ToArray. Each item is converted once at call time,
    /// and a null element throws here, when its first property is read.
    /// </summary>
    public static IEnumerable<TEM.Application.SystemLicenseDto> ToDtos(this IEnumerable<SystemLicense> entities) =>
        entities.Select(o => o.ToDto()).ToArray();

    public static IEnumerable<SystemLicense> ToEntities(this IEnumerable<TEM.Application.SystemLicenseDto> entities) =>
        entities.Select(o => o.ToEntity()).ToArray();
}
