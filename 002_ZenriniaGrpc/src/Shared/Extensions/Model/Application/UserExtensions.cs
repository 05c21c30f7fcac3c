/*
 * Converts users between User2 and UserDto, and offers array-backed helpers that convert whole
 * sequences at call time.
 */
using Gallerio.Zenrinia.DomainModel.Application;

using System.Collections.Generic;
using System.Linq;

using TEM = Zenrinia.Grpc.Model;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Application;

public static class UserExtensions
{
    public static User2 ToEntity(this TEM.Application.UserDto dto)
    {
        // The DTO's UserType maps to the entity's Type through a numeric enum cast. The member
        // numbers in UserType and UserType2 must line up for the names to match.
        return new()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            ChangePasswordRequired = dto.ChangePasswordRequired,
            Description = dto.Description,
            Email = dto.Email,
            IsAdminUser = dto.IsAdminUser,
            IdLinkedEmployee = dto.IdLinkedEmployee,
            Name = dto.Name,
            Type = (Gallerio.Zenrinia.DomainModel.Application.UserType2)dto.UserType,
        };
    }

    public static TEM.Application.UserDto ToDto(this User2 entity)
    {
        // Reverse of ToEntity. ChangePasswordRequired, IsAdminUser and IdLinkedEmployee are copied
        // straight across with no checks.
        return new()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            UserType = (Zenrinia.Grpc.Model.Application.UserType)entity.Type,
            ChangePasswordRequired = entity.ChangePasswordRequired,
            Description = entity.Description,
            Email = entity.Email,
            IdLinkedEmployee = entity.IdLinkedEmployee,
            IsAdminUser = entity.IsAdminUser,
            Name = entity.Name,
        };
    }

    /// <summary>
    /// ToArray converts every user when this is called, not on enumeration.
    /// </summary>
    public static IEnumerable<TEM.Application.UserDto> ToDtos(this IEnumerable<User2> entities) =>
        entities.Select(o => o.ToDto()).ToArray();

    public static IEnumerable<User2> ToEntities(this IEnumerable<TEM.Application.UserDto> entities) =>
        entities.Select(o => o.ToEntity()).ToArray();
}
