/*
 * Converts protection device catalogue entries between the gRPC DTO and the domain entity. Ids and
 * the name are copied, with a null name replaced by an empty string outbound. Inbound sequences
 * convert lazily.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class ProtectionDeviceExtensions
    {
        //Dto -> Entity
        public static ProtectionDevice2 ToEntity(this ProtectionDeviceDto dto)
        {
            var entity = new ProtectionDevice2();

            entity.Id = dto.Id;
            entity.IdDomain = dto.IdDomain;
            entity.IdCompaniesGroup = dto.IdCompaniesGroup;
            entity.Name = dto.Name;

            return entity;
        }

        //Entity -> Dto
        public static ProtectionDeviceDto ToDto(this ProtectionDevice2 entity)
        {
            var dto = new ProtectionDeviceDto();

            dto.Id = entity.Id;
            dto.IdDomain = entity.IdDomain;
            dto.IdCompaniesGroup = entity.IdCompaniesGroup;
            // A null entity Name becomes "" on the DTO and stays "" when converted back.
            dto.Name = entity.Name ?? string.Empty;

            return dto;
        }

        public static IEnumerable<ProtectionDevice2> ToEntities(this IEnumerable<ProtectionDeviceDto> dtos)
        {
            // Deferred Select: conversion happens only on enumeration.
            return dtos.Select(o => o.ToEntity());
        }
    }
}
