/*
 * Converts payment batches between the gRPC DTO and the domain entity. Ids copy directly, the
 * payment date uses the NoUtc date helpers, and text fields are null-guarded outbound. Inbound
 * sequences convert lazily.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class PaymentBatchExtensions
    {
        //Dto -> Entity
        public static PaymentBatch ToEntity(this PaymentBatchDto dto)
        {
            var entity = new PaymentBatch();

            entity.Id = dto.Id;
            entity.IdDomain = dto.IdDomain;
            entity.IdCompany = dto.IdCompany;
            entity.Description = dto.Description;
            // PaymentDate uses the NotNull date helper, paired with AsTimestampNoUtc in ToDto.
            entity.PaymentDate = dto.PaymentDate.AsDateNoUtcNotNull();
            entity.Remarks = dto.Remarks;

            return entity;
        }

        //Entity -> Dto
        public static PaymentBatchDto ToDto(this PaymentBatch entity)
        {
            var dto = new PaymentBatchDto();

            dto.Id = entity.Id;
            dto.IdDomain = entity.IdDomain;
            dto.IdCompany = entity.IdCompany;
            // Null Description or Remarks become empty strings, so a round trip turns null into
            // "".
            dto.Description = entity.Description ?? string.Empty;
            dto.PaymentDate = entity.PaymentDate.AsTimestampNoUtc();
            dto.Remarks = entity.Remarks ?? string.Empty;

            return dto;
        }

        public static IEnumerable<PaymentBatch> ToEntities(this IEnumerable<PaymentBatchDto> dtos)
        {
            return dtos.Select(o => o.ToEntity());
        }
    }
}
