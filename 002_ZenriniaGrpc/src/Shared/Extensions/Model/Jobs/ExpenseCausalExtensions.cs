/*
 * Converts expense causals between the gRPC DTO and the domain entity by copying each field one to
 * one in both directions. ToEntity and ToDto are independent and keep no state. ToEntities applies
 * ToEntity to every element of a sequence.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Grpc.Model.Jobs;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Jobs
{
    public static class ExpenseCausalExtensions
    {
        //Dto -> Entity
        public static ExpenseCausal2 ToEntity(this ExpenseCausalDto dto)
        {
            var entity = new ExpenseCausal2();

            entity.Id = dto.Id;
            entity.IdCompaniesGroup = dto.IdCompaniesGroup;
            entity.IdBaseVoice = dto.IdBaseVoice;
            entity.Name = dto.Name;
            // The cast works on the underlying number and does not validate it. A DTO value with
            // no matching ExpenseCausalType2 member still becomes an entity value, without error.
            entity.CausalType = (Gallerio.Zenrinia.DomainModel.Jobs.ExpenseCausalType2)dto.CausalType;
            entity.AttachmentRequired = dto.AttachmentRequired;
            entity.AttachmentRequiredForAmountOver = dto.AttachmentRequiredForAmountOver;
            entity.Closed = dto.Closed;

            return entity;
        }

        //Entity -> Dto
        public static ExpenseCausalDto ToDto(this ExpenseCausal2 entity)
        {
            var dto = new ExpenseCausalDto();

            dto.Id = entity.Id;
            dto.IdCompaniesGroup = entity.IdCompaniesGroup;
            dto.IdBaseVoice = entity.IdBaseVoice;
            // A null Name goes out as an empty string. ToEntity copies that string back unchanged,
            // so a null name comes back from a round trip as empty.
            dto.Name = entity.Name ?? string.Empty;
            dto.CausalType = (int)entity.CausalType;
            dto.AttachmentRequired = entity.AttachmentRequired;
            dto.AttachmentRequiredForAmountOver = entity.AttachmentRequiredForAmountOver;
            dto.Closed = entity.Closed;

            return dto;
        }

        public static IEnumerable<ExpenseCausal2> ToEntities(this IEnumerable<ExpenseCausalDto> dtos)
        {
            // This is deferred. Nothing is converted until the result is enumerated, and each
            // enumeration creates new entities.
            return dtos.Select(o => o.ToEntity());
        }
    }
}
