/*
 * Maps document rules between the gRPC DTO and the domain entity. Two enum fields cross by
 * explicit cast, and the outbound direction replaces null strings with empty ones. Only inbound
 * sequences have a helper, which converts lazily element by element.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Docs;
using Zenrinia.Grpc.Model.Docs;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Docs
{
    public static class DocumentRuleExtensions
    {
        //Dto -> Entity
        public static DocumentRule2 ToEntity(this DocumentRuleDto dto)
        {
            var entity = new DocumentRule2();

            entity.Id = dto.Id;
            entity.IdCompany = dto.IdCompany;
            entity.Name = dto.Name;
            // RuleType and EmployeeAssociationMode are cast by underlying number. Adding or
            // renumbering a member on one side without the other silently changes which member a
            // value maps to.
            entity.RuleType = (Gallerio.Zenrinia.DomainModel.Docs.DocumentRuleType)dto.RuleType;
            entity.EmployeeAssociationMode = (Gallerio.Zenrinia.DomainModel.Docs.DocumentToEmployeeAssociationMode)dto.EmployeeAssociationMode;
            entity.Pattern = dto.Pattern;

            return entity;
        }

        //Entity -> Dto
        public static DocumentRuleDto ToDto(this DocumentRule2 entity)
        {
            var dto = new DocumentRuleDto();

            dto.Id = entity.Id;
            dto.IdCompany = entity.IdCompany;
            // Name and Pattern are coalesced so the DTO never holds null. A null entity Pattern
            // therefore comes back from ToEntity as an empty string.
            dto.Name = entity.Name ?? string.Empty;
            dto.RuleType = (Zenrinia.Grpc.Model.Docs.DocumentRuleType)entity.RuleType;
            dto.EmployeeAssociationMode = (Zenrinia.Grpc.Model.Docs.DocumentToEmployeeAssociationMode)entity.EmployeeAssociationMode;
            dto.Pattern = entity.Pattern ?? string.Empty;

            return dto;
        }

        public static IEnumerable<DocumentRule2> ToEntities(this IEnumerable<DocumentRuleDto> dtos)
        {
            // Deferred Select: conversion, and any failure on a null element, happens only when
            // the caller enumerates.
            return dtos.Select(o => o.ToEntity());
        }
    }
}
