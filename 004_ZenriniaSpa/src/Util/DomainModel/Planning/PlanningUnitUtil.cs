using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Model;
using System.Web;
using Zenrinia.Commons.Collections;

namespace Zenrinia.Spa.Util.DomainModel.Planning
{
    /// <summary>
    /// PlanningUnit utility methods.
    /// </summary>
    public static class PlanningUnitUtil
    {
        #region Public methods.

        /// <summary>
        /// Create an array of label/value items with the name of the planning unit indented by its level,
        /// ordered by hierarchy and grouped by parent unit.
        /// </summary>
        /// <param name="entities">Collection of planning unit entities.</param>
        /// <returns>Returns an array of label/value items</returns>
        public static IEnumerable<LongValueLabel> CreatePlanningUnitsSpacedItems(IEnumerable<PlanningUnit2> entities)
        {
            // ToArray materializes the sequence, so the labels are built once and not on every
            // enumeration.
            return CreatePlanningUnitsSequence(entities)
                .Select(o => new LongValueLabel(o.Id, CreateSpacedPlanningUnitLabel(o), o))
                .ToArray();
        }

        #endregion

        #region Private methods.

        /// <summary>
        /// Prepend the names of the parent planning units to the target name, when they exist.
        /// </summary>
        /// <param name="target">Target planning unit name.</param>
        /// <param name="cat">Referenced planning unit.</param>
        /// <param name="planningUnits">Collection of planning unit entities.</param>
        private static string PrependParentNames(string target, PlanningUnit2 cat, List<PlanningUnit2> planningUnits)
        {
            if (cat.IdParent <= 0L)
            {
                return target;
            }

            PlanningUnit2 parent = planningUnits.Where(o => o.Id == cat.IdParent).FirstOrDefault();
            if (parent == null)
            {
                return target;
            }
            else
            {
                target = parent.Name.Trim() + " > " + target;
                if (parent.IdParent > 0L)
                {
                    target = PrependParentNames(target, parent, planningUnits);
                }
            }
            return target;
        }

        /// <summary>
        /// Create a hierarchical ordered list of planning unit entities.
        /// </summary>
        /// <param name="entities">Collection of planning unit entities.</param>
        private static List<PlanningUnit2> CreatePlanningUnitsSequence(IEnumerable<PlanningUnit2> entities)
        {
            // Roots are units with no positive IdParent (the tree saves a top-level unit with 0). A
            // unit whose parent is missing from entities is never reached, so it is left out of the result.
            List<PlanningUnit2> treeEntities = entities
                .Where(o => !(o.IdParent > 0))
                .OrderBy(o => o.Name)
                .ToList();
            Queue<PlanningUnit2> eq = new(treeEntities);

            while (eq.Any())
            {
                PlanningUnit2 item = eq.Dequeue();
                // entities is enumerated again for every dequeued unit.
                PlanningUnit2[] children = entities
                    .Where(o => o.IdParent == item.Id)
                    .OrderBy(o => o.Name)
                    .ToArray();
                if (children.Length > 0)
                {
                    // Each parent's children are inserted right after it, so every subtree stays
                    // contiguous and the result is in depth-first order. For roots A, B, where A
                    // has A1 and A1 has X, the order is A, A1, X, B.
                    int ndx = treeEntities.IndexOf(item);
                    treeEntities.InsertRange(ndx + 1, children);
                    foreach (PlanningUnit2 child in children)
                    {
                        eq.Enqueue(child);
                    }
                }
            }
            return treeEntities;
        }

        /// <summary>
        /// Create an HTML markup with the planning unit name with a margin indent to show hierarchy.
        /// </summary>
        /// <param name="cat">PlanningUnit entity.</param>
        private static string CreateSpacedPlanningUnitLabel(PlanningUnit2 cat)
        {
            // Indent is 10 px per level, so Level 2 gives 20 px. The name is HTML-encoded because
            // the label is markup.
            int marginIndent = cat.Level * 10;
            string unitName = HttpUtility.HtmlEncode(cat.Name);
            return "<span style=\"margin-left: " + marginIndent.ToString() + "px;\">" + unitName + "</span>";
        }

        #endregion
    }
}
