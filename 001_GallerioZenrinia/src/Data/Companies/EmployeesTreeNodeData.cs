using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.Data.Companies
{
    /// <summary>
    /// Data for rendering employee tree node
    /// </summary>
    public class EmployeesTreeNodeData
    {
        /// <summary>
        /// Identifier on tree. Node id
        /// </summary>
        public long IdNode { get; set; }

        /// <summary>
        /// Node parent id
        /// </summary>
        public long IdParentNode { get; set; }

        /// <summary>
        /// Employee or category id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Indicates whether the node is a category or not
        /// </summary>
        public bool IsCategory { get; set; }

        /// <summary>
        /// Node parent category id
        /// </summary>
        public long IdParentCategory { get; set; }

        /// <summary>
        /// Text to show on view
        /// </summary>
        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// Indicates whether the node is selected or not
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// Indicates whether the employee is active (this date is within the date range).
        /// </summary>
        public bool IsEmployeeActive { get; set; }

        /// <summary>
        /// Given a set of active categories and all employees creates a list for a treeview.
        /// </summary>
        /// <param name="categories">Categories list</param>
        /// <param name="employees">Employee list</param>
        /// <returns>List of EmployeesTreeNodeData</returns>
        public static List<EmployeesTreeNodeData> CreateEmployeesTreeNodes(IEnumerable<DomainModel.Companies.EmployeeCategory2> categories, IEnumerable<DomainModel.Companies.Employee2> employees)
        {
            // Node ids are handed out in sequence from 1000 in this order: root first, then
            // categories, then employees, so the root always gets 1000 and no node id collides
            // with another in the same call.
            UtilCounter nodeIdGenerator = new(1000);
            EmployeesTreeNodeData treeAll = new EmployeesTreeNodeData
            {
                Description = "Tutto",
                Id = 0,
                IdNode = nodeIdGenerator.GetAndIncrement(),
                IdParentCategory = 0,
                IdParentNode = 0,
                IsCategory = true
            };

            // Both maps are keyed by the entity Id; a duplicate category or employee id in the
            // input makes Dictionary.Add throw.
            Dictionary<long, EmployeesTreeNodeData> categoriesNodes = new Dictionary<long, EmployeesTreeNodeData>();
            Dictionary<long, EmployeesTreeNodeData> employeesNodes = new Dictionary<long, EmployeesTreeNodeData>();

            // Parent links can't be resolved yet because a category may appear before its parent
            // in the input, so every node is created first and linked in a second pass.
            foreach (var category in categories)
            {
                EmployeesTreeNodeData node = new EmployeesTreeNodeData
                {
                    Description = category.Name,
                    Id = category.Id,
                    IdNode = nodeIdGenerator.GetAndIncrement(),
                    IdParentCategory = category.IdParent,
                    IsCategory = true
                };
                categoriesNodes.Add(category.Id, node);
            }

            foreach (var employee in employees)
            {
                EmployeesTreeNodeData node = new EmployeesTreeNodeData
                {
                    Description = employee.GetLastFirstName(),
                    Id = employee.Id,
                    IdNode = nodeIdGenerator.GetAndIncrement(),
                    IdParentCategory = employee.IdEmployeeCategory,
                    IsCategory = false,
                    IsEmployeeActive = employee.IsCurrentlyActiveInDate(DateTime.Today)
                };
                employeesNodes.Add(employee.Id, node);
            }

            List<EmployeesTreeNodeData> resultTree = new List<EmployeesTreeNodeData>() { treeAll };

            // A category whose parent id is zero or negative, or whose parent is not among the
            // given categories, is attached to the root node rather than left dangling.
            foreach (var item in categoriesNodes.Values)
            {
                // Categories parent category id may not even exits
                if (item.IdParentCategory > 0)
                {
                    if (categoriesNodes.ContainsKey(item.IdParentCategory))
                    {
                        item.IdParentNode = categoriesNodes[item.IdParentCategory].IdNode;
                    }
                    else
                    {
                        item.IdParentNode = treeAll.IdNode;
                    }
                }
                else // If not exists we will assign to root node
                {
                    item.IdParentNode = treeAll.IdNode;
                }
            }

            // Employees always have a parent category id. Because employee category id is not nullable 
            foreach (var item in employeesNodes.Values)
            {
                // Employees whose category is missing from the given set fall back to the root
                // node, so every returned node has a parent that is also in the list.
                if (item.IdParentCategory > 0 && categoriesNodes.ContainsKey(item.IdParentCategory))
                {
                    item.IdParentNode = categoriesNodes[item.IdParentCategory].IdNode;
                }
                else
                {
                    item.IdParentNode = treeAll.IdNode;
                }
            }
            // The output is flat: the root first, then all categories sorted by name, then all
            // employees sorted by name; nesting comes only from IdParentNode.
            resultTree.AddRange(categoriesNodes.Values.OrderBy(o => o.Description));
            resultTree.AddRange(employeesNodes.Values.OrderBy(o => o.Description));
            return resultTree;
        }
    }


}
