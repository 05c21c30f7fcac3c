using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Grpc.Model.Jobs;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Jobs
{
    public static class ExpenseEntryExtensions
    {
        //Dto -> Entity
        public static ExpenseEntry2 ToEntity(this ExpenseEntryDto dto)
        {
            var entity = new ExpenseEntry2();


            return entity;
        }

        //Entity -> Dto
        public static ExpenseEntryDto ToDto(this ExpenseEntry2 entity)
        {
            var dto = new ExpenseEntryDto();


            return dto;
        }

        public static IEnumerable<ExpenseEntry2> ToEntities(this IEnumerable<ExpenseEntryDto> dtos)
        {
            return dtos.Select(o => o.ToEntity());
        }

        public static IEnumerable<ExpenseEntryDto> ToDtos(this IEnumerable<ExpenseEntry2> entities)
        {
            return entities.Select(o => o.ToDto());
        }
    }
}
