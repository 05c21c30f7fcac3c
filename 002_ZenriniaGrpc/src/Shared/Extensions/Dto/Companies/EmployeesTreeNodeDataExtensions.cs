/*
 * Maps EmployeesTreeNodeDto messages to EmployeesTreeNodeData, one node at a time or as a lazy
 * sequence. The tree shape is carried only by parent ids, not by nesting.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Data.Companies;
using Zenrinia.Grpc.Model.Companies;

namespace Zenrinia.Grpc.Shared.Extensions.Dto.Companies
{
    public static class EmployeesTreeNodeDataExtensions
    {
        //Dto -> Entity
        public static EmployeesTreeNodeData ToEntity(this EmployeesTreeNodeDto dto)
        {
            var entity = new EmployeesTreeNodeData();

            entity.Id = dto.Id;
            entity.IdNode = dto.IdNode;
            // IdParentNode and IdParentCategory are copied unchanged, and no lookup checks that
            // the parents exist in the same batch.
            entity.IdParentNode = dto.IdParentNode;
            entity.IsCategory = dto.IsCategory;
            entity.IdParentCategory = dto.IdParentCategory;
            entity.Description = dto.Description;
            entity.Selected = dto.Selected;
            entity.IsEmployeeActive = dto.IsEmployeeActive;

            return entity;
        }

        public static IEnumerable<EmployeesTreeNodeData> ToEntities(this IEnumerable<EmployeesTreeNodeDto> dtos)
        {
            return dtos.Select(o => o.ToEntity());
        }
    }
}
