/*
 * Builds expense entry read models from their gRPC DTOs, in one direction only. A single object
 * initializer copies identifiers, amounts, text and flags unchanged. Dates go through the shared
 * time helpers, and the approval state goes through its own AsExpenseApprovalState2 helper rather
 * than a numeric cast. The sequence helper applies this per element.
 */
using Gallerio.Zenrinia.Data.Jobs;
using Gallerio.Zenrinia.DomainModel.Jobs;
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Grpc.Shared.Extensions;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Expenses
{
    /// <summary>
    /// The entry date uses the NotNull date helper, while the approval, creation and update times
    /// use the plain local-time helper.
    /// </summary>
    public static class ExpenseEntryInfoDataExtensions
    {
        //Dto -> Entity
        public static ExpenseEntryInfoData ToEntity(this Zenrinia.Grpc.Model.Jobs.ExpenseEntryInfoDto dto)
        {
            // EntryDate is a calendar date and goes through the NoUtc helper; the approval, creation
            // and update times are points in time, read back as local time.
            return new ExpenseEntryInfoData
            {
                Id = dto.Id,
                Year = dto.Year,
                Month = dto.Month,
                EntryDate = dto.EntryDate.AsDateNoUtcNotNull(),
                IdEmployee = dto.IdEmployee,
                IdJob = dto.IdJob,
                IdExpenseCausal = dto.IdExpenseCausal,
                Quantity = dto.Quantity,
                Amount = dto.Amount,
                Description = dto.Description,
                IdCustomer = dto.IdCustomer,
                ApprovalState = dto.ApprovalState.AsExpenseApprovalState2(),
                ApprovalDateTime = dto.ApprovalDateTime.AsLocalTime(),
                Created = dto.Created.AsLocalTime(),
                Updated = dto.Updated.AsLocalTime(),
                IdUserCreated = dto.IdUserCreated,
                IdUserUpdated = dto.IdUserUpdated,
                HasAttachments = dto.HasAttachments
            };
        }

        public static IEnumerable<ExpenseEntryInfoData> ToEntities(this IEnumerable<Zenrinia.Grpc.Model.Jobs.ExpenseEntryInfoDto> dtos)
        {
            // Select is lazy. Each enumeration repeats the mapping and creates new
            // ExpenseEntryInfoData objects, so materialize the result if it is read more than
            // once.
            return dtos.Select(o => o.ToEntity());
        }
    }
}
