/*
 * Converts audit data-variation records between the domain DataVariation entity and the HR
 * DataVariationDto in both directions, and offers array-backed helpers for sequences. Ids and text
 * are copied straight across, enums are mapped by numeric cast, and each entry is passed to its
 * own ToEntity or ToDto overload. The optional parent and owner object types travel in the DTO as
 * collections that hold zero or one item.
 */
using Gallerio.Zenrinia.DomainModel.Application;

using System.Collections.Generic;
using System.Linq;

using TEM = Zenrinia.Grpc.Model;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Application;

public static class DataVariationExtensions
{
    public static DataVariation ToEntity(this TEM.HR.DataVariationDto dto)
    {
        // Only the first element of OwnerObjectType and ParentObjectType is read. An empty
        // collection gives null and any extra elements are dropped, so [3, 5] becomes 3.
        return new()
        {
            Entries = dto.Entries.Select(o => o.ToEntity()).ToList(),
            IdCompaniesGroup = dto.IdCompaniesGroup,
            Id = dto.Id,
            IdCompany = dto.IdCompany,
            IdDomain = dto.IdDomain,
            IdOwnerObject = dto.IdOwnerObject,
            IdParentObject = dto.IdParentObject,
            IdTargetObject = dto.IdTargetObject,
            OwnerObjectType = dto.OwnerObjectType.Any() ? (Gallerio.Zenrinia.DomainModel.Application.AuditObjectType?)dto.OwnerObjectType[0] : null,
            ParentObjectType = dto.ParentObjectType.Any() ? (Gallerio.Zenrinia.DomainModel.Application.AuditObjectType?)dto.ParentObjectType[0] : null,
            TargetObjectDescription = dto.TargetObjectDescription,
            TargetObjectType = (Gallerio.Zenrinia.DomainModel.Application.AuditObjectType)dto.TargetObjectType,
            UserComment = dto.UserComment,
            VariationDateTime = dto.VariationDateTime.AsLocalTimeNotNull(),
            VariationType = (Gallerio.Zenrinia.DomainModel.Application.AuditVariationType)dto.VariationType,
            IdUser = dto.IdUser,
        };
    }

    public static TEM.HR.DataVariationDto ToDto(this DataVariation entity)
    {
        // The enum casts keep the number, not the name. A value with no matching member in the
        // target enum is carried over unchanged rather than rejected.
        TEM.HR.DataVariationDto o = new()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            IdCompany = entity.IdCompany,
            IdTargetObject = entity.IdTargetObject,
            IdParentObject = entity.IdParentObject,
            IdOwnerObject = entity.IdOwnerObject,
            TargetObjectDescription = entity.TargetObjectDescription,
            TargetObjectType = (Zenrinia.Grpc.Model.Application.AuditObjectType)entity.TargetObjectType,
            UserComment = entity.UserComment,
            VariationDateTime = entity.VariationDateTime.AsTimestampUtc(),
            VariationType = (Zenrinia.Grpc.Model.Application.AuditVariationType)entity.VariationType,
            IdUser = entity.IdUser,
        };

        // A null type adds nothing. So null round-trips as an empty collection, and a set value as
        // a one-item collection.
        if (entity.ParentObjectType.HasValue) o.ParentObjectType.Add((Zenrinia.Grpc.Model.Application.AuditObjectType)entity.ParentObjectType.Value);
        if (entity.OwnerObjectType.HasValue) o.OwnerObjectType.Add((Zenrinia.Grpc.Model.Application.AuditObjectType)entity.OwnerObjectType.Value);
        // Inside the lambda, o is the entry and hides the outer DTO variable o.
        o.Entries.AddRange(entity.Entries.Select(o => o.ToDto()));

        return o;
    }

    /// <summary>
    /// ToArray runs every conversion at once, so a failing item throws here rather than later, when
    /// the result is enumerated.
    /// </summary>
    public static IEnumerable<TEM.HR.DataVariationDto> ToDtos(this IEnumerable<DataVariation> entities) =>
        entities.Select(o => o.ToDto()).ToArray();

    public static IEnumerable<DataVariation> ToEntities(this IEnumerable<TEM.HR.DataVariationDto> entities) =>
        entities.Select(o => o.ToEntity()).ToArray();
}
