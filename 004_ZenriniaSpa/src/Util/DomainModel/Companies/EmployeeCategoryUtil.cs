using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using System.Web;
using Zenrinia.Commons.Collections;

namespace Zenrinia.Spa.Util.DomainModel.Companies
{
    /// <summary>
    /// EmployeeCategory utility methods.
    /// </summary>
    public static class EmployeeCategoryUtil
    {
        #region Public methods.

        /// <summary>
        /// Create an array of label/value items with the name of the category indented by its level,
        /// ordered by hierarchy and grouped by parent category.
        /// </summary>
        /// <param name="entities">Collection of employee category entities.</param>
        /// <returns>Returns an array of label/value items</returns>
        public static IEnumerable<LongValueLabel> CreateEmployeeCategoriesSpacedItems(IEnumerable<EmployeeCategory2> entities)
        {
            // ToArray builds the labels once, in hierarchy order.
            return CreateEmployeeCategoriesSequence(entities)
                .Select(o => new LongValueLabel(o.Id, CreateSpacedEmployeeCategoryLabel(o), o))
                .ToArray();
        }

        /// <summary>
        /// Create a list of label/value items with the name of the category and with parent names, 
        /// ordered by hierarchy and grouped by parent category.
        /// </summary>
        /// <param name="entities">Collection of employee category entities.</param>
        /// <returns>Returns a list of label/value items</returns>
        public static IEnumerable<LongValueLabel> CreateEmployeeCategoriesItemsFullName(IEnumerable<EmployeeCategory2> entities)
        {
            List<EmployeeCategory2> categories = CreateEmployeeCategoriesSequence(entities);

            List<LongValueLabel> list = new();
            foreach (EmployeeCategory2 cat in categories)
            {
                // Parents are looked up only among the ordered categories. A category dropped from
                // that list also stops the path of its descendants.
                string label = PrependParentCategoryNames(cat.Name, cat, categories);
                list.Add(new LongValueLabel(cat.Id, label, cat));
            }

            return list;
        }

        #endregion

        #region Private methods.

        /// <summary>
        /// Prepend the names of the parent categories to the target name, when they exist.
        /// </summary>
        /// <param name="target">Target employee category name.</param>
        /// <param name="cat">Referenced employee category.</param>
        /// <param name="categories">Collection of employee category entities.</param>
        private static string PrependParentCategoryNames(string target, EmployeeCategory2 cat, List<EmployeeCategory2> categories)
        {
            if (cat.IdParent <= 0L)
            {
                return target;
            }

            EmployeeCategory2 parent = categories.Where(o => o.Id == cat.IdParent).FirstOrDefault();
            if (parent == null)
            {
                return target;
            }
            else
            {
                target = parent.Name.Trim() + " > " + target;
                if (parent.IdParent > 0L)
                {
                    target = PrependParentCategoryNames(target, parent, categories);
                }
            }
            return target;
        }

        /// <summary>
        /// Create a hierarchical ordered list of employee category entities.
        /// </summary>
        /// <param name="entities">Collection of employee category entities.</param>
        private static List<EmployeeCategory2> CreateEmployeeCategoriesSequence(IEnumerable<EmployeeCategory2> entities)
        {
            // Unlike planning units, a category is a root when IdParent is 0. Categories whose
            // parent is absent from entities never enter the list. Names are sorted with the
            // default, culture-sensitive string comparer.
            List<EmployeeCategory2> treeEntities = entities
                .Where(o => o.IdParent == 0L)
                .OrderBy(o => o.Name)
                .ToList();
            Queue<EmployeeCategory2> eq = new(treeEntities);

            while (eq.Any())
            {
                EmployeeCategory2 item = eq.Dequeue();
                EmployeeCategory2[] children = entities
                    .Where(o => o.IdParent == item.Id)
                    .OrderBy(o => o.Name)
                    .ToArray();
                if (children.Length > 0)
                {
                    // Children go right after their parent, so each subtree stays contiguous and
                    // the list comes out in depth-first order.
                    int ndx = treeEntities.IndexOf(item);
                    treeEntities.InsertRange(ndx + 1, children);
                    foreach (EmployeeCategory2 child in children)
                    {
                        eq.Enqueue(child);
                    }
                }
            }
            return treeEntities;
        }

        /// <summary>
        /// Create an HTML markup with the employee category name with a margin indent to show hierarchy.
        /// </summary>
        /// <param name="cat">EmployeeCategory entity.</param>
        private static string CreateSpacedEmployeeCategoryLabel(EmployeeCategory2 cat)
        {
            // 10 px of indent per level; Level 3 gives 30 px. Unlike planning units, the encoded
            // name is prefixed with "- ".
            int marginIndent = cat.Level * 10;
            string unitName = HttpUtility.HtmlEncode(cat.Name);
            return "<span style=\"margin-left: " + marginIndent.ToString() + "px;\">- " + unitName + "</span>";
        }

        #endregion
    }
}
