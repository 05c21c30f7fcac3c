/*
 * Holds the family member under edit; the parameterless constructor gives the dialog an empty
 * entity to render before Show supplies a real one.
 */
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeFamilyMembers
{
    public class EmployeeFamilyMemberEditDialogModel
    {
        public EmployeeFamilyMemberEditDialogModel()
        {
            EmployeeFamilyMember = new EmployeeFamilyMember2();
        }

        public EmployeeFamilyMemberEditDialogModel(EmployeeFamilyMember2 employeeFamilyMember)
        {
            EmployeeFamilyMember = employeeFamilyMember;
        }

        public EmployeeFamilyMember2 EmployeeFamilyMember { get; init; }
        
        /// <summary>
        /// True while Id still equals its type's default, for example an entity whose Id was never
        /// set.
        /// </summary>
        public bool IsNewEntity => this.EmployeeFamilyMember.Id == default;
    }
}
