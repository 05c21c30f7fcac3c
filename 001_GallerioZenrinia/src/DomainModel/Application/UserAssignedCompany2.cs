/*
 * Links a user to a company and limits that assignment to chosen employee and category ids. Each
 * list is stored as a semicolon-separated string. Each Set method writes its string from a
 * collection, or writes an empty string for an empty collection. The matching Get method parses it
 * back, keeping only positive numbers.
 */
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using System;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class UserAssignedCompany2 : BaseEntity
    {
        public UserAssignedCompany2()
        {
            this.AssignedCategories = string.Empty;
        }

        public long IdUser { get; set; }
        public virtual User2 User { get; set; }

        public long IdCompany { get; set; }
        public virtual Company2 Company { get; set; }

        public string AssignedCategories { get; set; } = String.Empty;

        public string AssignedEmployees { get; set; } = String.Empty;

        /// <summary>
     /// Sets the employee ids.
     /// </summary>
     /// <param name="idEmployees">The employee ids.</param>
     public void SetAssignedEmployees(ICollection<long> idEmployees)
     {
            // An empty collection clears the stored string. A null collection throws when Count is
            // read.
            if (idEmployees.Count == 0)
                 {
                      this.AssignedEmployees = string.Empty;
                      return;
                 }
     
             // Joins the ids in collection order. {3, 8, 15} becomes "3;8;15". Duplicates and
             // non-positive ids are written as given.
             this.AssignedEmployees = string.Join(";", idEmployees);
     }

          /// <summary>
     /// Gets the employee ids.
     /// </summary>
     public List<long> GetAssignedEmployees()
     {
             var ret = new List<long>();
             // Null, empty or whitespace-only storage gives an empty list.
             if (string.IsNullOrWhiteSpace(this.AssignedEmployees))
                 return ret;
     
             foreach (var item in this.AssignedEmployees.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries))
             {
                 // Ids that are not numbers, zero or negative are skipped silently. "3;;x;-1;8"
                 // gives [3, 8]. Duplicates are kept.
                 if (Int64.TryParse(item, out long id))
                     if (id > 0)
                         ret.Add(id);
             }
             return ret;
     }

  /// <summary>
     /// Sets the category ids.
     /// </summary>
     /// <param name="idEmployeeCategories">The id employee categories.</param>
     public void SetAssignedCategories(ICollection<long> idEmployeeCategories)
     {
         if (idEmployeeCategories.Count == 0)
         {
             this.AssignedCategories = string.Empty;
             return;
         }

         // Uses the same ";" format as AssignedEmployees, so GetAssignedCategories reads it back
         // the same way.
         this.AssignedCategories = string.Join(";", idEmployeeCategories);
     }

     /// <summary>
     /// Gets the category ids.
     /// </summary>
     public List<long> GetAssignedCategories()
     {
         var ret = new List<long>();
         if (string.IsNullOrWhiteSpace(this.AssignedCategories))
             return ret;

         foreach (var item in this.AssignedCategories.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries))
         {
             // The same filter as for employees: parsed ids greater than zero survive, in stored
             // order.
             if (Int64.TryParse(item, out long id))
                 if (id > 0)
                     ret.Add(id);
         }
         return ret;
     }
    }
}
