/*
 * Converts pay-export settings between PayExportConfiguration and PayExportConfigurationDto. Name,
 * the pay-code exclusion list and the two recalculation id lists are strings that are made
 * non-null on the way to the DTO. ExportPayCodes1 and ExportPayCodes2 are copied unchanged in both
 * directions.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Model.Companies;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Companies
{
    public static class PayExportConfigurationExtensions
    {
        //Dto -> Entity
        public static PayExportConfiguration ToEntity(this PayExportConfigurationDto dto)
        {
            var entity = new PayExportConfiguration();

            entity.Id = dto.Id;
            entity.IdCompany = dto.IdCompany;
            entity.Name = dto.Name;
            entity.PayCodesExclusionList = dto.PayCodesExclusionList;
            entity.ExportPayCodes1 = dto.ExportPayCodes1;
            entity.ExportPayCodes2 = dto.ExportPayCodes2;
            // IdsExportTotalRecalculations and IdsExportDailyRecalculations are carried as they
            // arrive; nothing here parses or checks their contents.
            entity.IdsExportTotalRecalculations = dto.IdsExportTotalRecalculations;
            entity.IdsExportDailyRecalculations = dto.IdsExportDailyRecalculations;

            return entity;
        }

        //Entity -> Dto
        public static PayExportConfigurationDto ToDto(this PayExportConfiguration entity)
        {
            var dto = new PayExportConfigurationDto();

            dto.Id = entity.Id;
            dto.IdCompany = entity.IdCompany;
            dto.Name = entity.Name ?? string.Empty;
            dto.PayCodesExclusionList = entity.PayCodesExclusionList ?? string.Empty;
            // These two are copied as they are, without the string.Empty fallback used on the
            // neighbouring fields.
            dto.ExportPayCodes1 = entity.ExportPayCodes1;
            dto.ExportPayCodes2 = entity.ExportPayCodes2;
            dto.IdsExportTotalRecalculations = entity.IdsExportTotalRecalculations ?? string.Empty;
            dto.IdsExportDailyRecalculations = entity.IdsExportDailyRecalculations ?? string.Empty;

            return dto;
        }

        public static IEnumerable<PayExportConfiguration> ToEntities(this IEnumerable<PayExportConfigurationDto> dtos)
        {
            // This is a deferred Select: conversion happens on enumeration and repeats on every
            // enumeration.
            return dtos.Select(o => o.ToEntity());
        }
    }
}
