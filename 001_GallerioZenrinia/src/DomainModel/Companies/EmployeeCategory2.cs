/*
 * Models a company's employee categories as a tree linked by IdParent, where 0 means no parent.
 * The two static helpers work over an in-memory set of categories: one gathers all descendants of
 * a category, and the other returns a category with its chain of ancestors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Companies
{
    public class EmployeeCategory2 : BaseEntity
    {
        public EmployeeCategory2()
        {
            ExternalReference = string.Empty;
            PayCode = string.Empty;
        }

        public long IdCompany { get; set; }
        public virtual Company2 Company { get; set; }
        /// <summary>
        /// Zero marks a root; GetCategoryWithParents stops climbing there.
        /// </summary>
        public long IdParent { get; set; }

        public int Level { get; set; }
        public string Name { get; set; }
        public string PayCode { get; set; }
        public string ExternalReference { get; set; }

        /// <summary>
        /// Walks the hierarchy breadth-first, one level per pass, and returns every descendant id
        /// but not the start id itself. Ids already collected are skipped, so a cycle in IdParent links ends the loop.
        /// </summary>
        public static List<long> GetIdsChildCategories(IEnumerable<EmployeeCategory2> categories, long idEmployeeCategory)
        {
            List<long> s = new List<long>();

            List<long> idParentsToCheck = new List<long>() { idEmployeeCategory };

            while (idParentsToCheck.Any())
            {
                // Example: for start 1 where 2 and 3 have parent 1 and 4 has parent 2, the first
                // pass gives [2,3], the second gives [4], and the third finds nothing, so the
                // result is [2,3,4].
                long[] t = categories.Where(o => idParentsToCheck.Contains(o.IdParent) && !s.Contains(o.Id))
                    .Select(o => o.Id)
                    .ToArray();

                s.AddRange(t);

                idParentsToCheck.Clear();
                idParentsToCheck.AddRange(t);
            }

            return s;
        }

        /// <summary>
        /// Returns the category first and then its ancestors up to the root, for example [3,2,1].
        /// It returns an empty list when the id is 0 or not found.
        /// </summary>
        public static List<EmployeeCategory2> GetCategoryWithParents(IEnumerable<EmployeeCategory2> categories, long idEmployeeCategory)
        {
            var s = new List<EmployeeCategory2>();

            if (idEmployeeCategory == 0)
                return s;

            // SingleOrDefault throws InvalidOperationException if two categories share the same
            // Id.
            EmployeeCategory2 cat = categories.Where(o => o.Id == idEmployeeCategory).SingleOrDefault();

            if (cat == null)
                return s;

            s.Add(cat);

            while (cat != null)
            {
                if (cat.IdParent == 0)
                    break;

                cat = categories.Where(o => o.Id == cat.IdParent).SingleOrDefault();

                // Stops when a parent is missing or already listed, so a cycle in the parent links
                // cannot loop forever.
                if (cat == null || s.Contains(cat))
                    break;

                s.Add(cat);
            }

            return s;
        }
    }
}
