/*
 * Converts payment batch items, one amount per employee within a batch, between the gRPC DTO and
 * the domain entity. Ids and amount copy unchanged, and Remarks is null-guarded outbound. Both
 * sequence helpers map lazily.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class PaymentBatchItemExtensions
    {
        //Dto -> Entity
        public static PaymentBatchItem ToEntity(this PaymentBatchItemDto dto)
        {
            var entity = new PaymentBatchItem();

            entity.Id = dto.Id;
            entity.IdPaymentBatch = dto.IdPaymentBatch;
            entity.IdDomain = dto.IdDomain;
            entity.IdEmployee = dto.IdEmployee;
            // Amount is assigned directly with no rounding or conversion. Whatever precision the
            // DTO field type allows is what the entity receives.
            entity.Amount = dto.Amount;
            entity.Remarks = dto.Remarks;

            return entity;
        }

        //Entity -> Dto
        public static PaymentBatchItemDto ToDto(this PaymentBatchItem entity)
        {
            var dto = new PaymentBatchItemDto();

            dto.Id = entity.Id;
            dto.IdPaymentBatch = entity.IdPaymentBatch;
            dto.IdDomain = entity.IdDomain;
            dto.IdEmployee = entity.IdEmployee;
            dto.Amount = entity.Amount;
            // Remarks falls back to an empty string so the DTO never holds null.
            dto.Remarks = entity.Remarks ?? string.Empty;

            return dto;
        }

        public static IEnumerable<PaymentBatchItem> ToEntities(this IEnumerable<PaymentBatchItemDto> dtos)
        {
            // Deferred: each enumeration re-runs the mapping and creates new items.
            return dtos.Select(o => o.ToEntity());
        }

        public static IEnumerable<PaymentBatchItemDto> ToDtos(this IEnumerable<PaymentBatchItem> entities)
        {
            return entities.Select(o => o.ToDto());
        }
    }
}
