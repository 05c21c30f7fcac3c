/*
 * Converts expense entries between the gRPC DTO and the domain entity, field by field and in both
 * directions, with bulk versions for sequences. Ids, amounts and quantities are copied as they
 * are. Dates and the approval state go through shared conversion helpers that come in pairs, one
 * helper for each direction.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Grpc.Model.Jobs;
using Zenrinia.Grpc.Shared.Extensions;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Jobs
{
    public static class ExpenseEntryExtensions
    {
        //Dto -> Entity
        public static ExpenseEntry2 ToEntity(this ExpenseEntryDto dto)
        {
            var entity = new ExpenseEntry2();

            entity.Id = dto.Id;
            entity.IdEmployee = dto.IdEmployee;
            entity.IdCustomer = dto.IdCustomer;
            entity.IdExpenseCausal = dto.IdExpenseCausal;
            entity.Description = dto.Description;
            entity.Quantity = dto.Quantity;
            entity.Amount = dto.Amount;
            // EntryDate uses the NoUtc pair: AsDateNoUtcNotNull here and AsTimestampNoUtc in
            // ToDto. The audit and approval times below use AsLocalTime here and AsTimestampUtc in
            // ToDto. When changing one side of a pair, keep the other side matched.
            entity.EntryDate = dto.EntryDate.AsDateNoUtcNotNull();
            // The approval state goes through AsExpenseApprovalState2, the counterpart of
            // AsExpenseApprovalState in ToDto.
            entity.ApprovalState = dto.ApprovalState.AsExpenseApprovalState2();
            entity.IdUserCreated = dto.IdUserCreated;
            entity.IdUserUpdated = dto.IdUserUpdated;
            entity.Created = dto.Created.AsLocalTime();
            entity.Updated = dto.Updated.AsLocalTime();
            entity.ApprovalDateTime = dto.ApprovalDateTime.AsLocalTime();

            return entity;
        }

        //Entity -> Dto
        public static ExpenseEntryDto ToDto(this ExpenseEntry2 entity)
        {
            var dto = new ExpenseEntryDto();

            dto.Id = entity.Id;
            dto.IdEmployee = entity.IdEmployee;
            dto.IdCustomer = entity.IdCustomer;
            dto.IdExpenseCausal = entity.IdExpenseCausal;
            // A null Description becomes empty on the way out. ToEntity keeps whatever string it
            // receives.
            dto.Description = entity.Description ?? string.Empty;
            dto.Quantity = entity.Quantity;
            dto.Amount = entity.Amount;
            dto.EntryDate = entity.EntryDate.AsTimestampNoUtc();
            dto.ApprovalState = entity.ApprovalState.AsExpenseApprovalState();
            dto.IdUserCreated = entity.IdUserCreated;
            dto.IdUserUpdated = entity.IdUserUpdated;
            dto.Created = entity.Created.AsTimestampUtc();
            dto.Updated = entity.Updated.AsTimestampUtc();
            dto.ApprovalDateTime = entity.ApprovalDateTime.AsTimestampUtc();

            return dto;
        }

        public static IEnumerable<ExpenseEntry2> ToEntities(this IEnumerable<ExpenseEntryDto> dtos)
        {
            // Both sequence mappers are lazy. Elements are converted only when the result is
            // enumerated, and every new enumeration converts them again into new objects.
            return dtos.Select(o => o.ToEntity());
        }

        public static IEnumerable<ExpenseEntryDto> ToDtos(this IEnumerable<ExpenseEntry2> entities)
        {
            return entities.Select(o => o.ToDto());
        }
    }
}
