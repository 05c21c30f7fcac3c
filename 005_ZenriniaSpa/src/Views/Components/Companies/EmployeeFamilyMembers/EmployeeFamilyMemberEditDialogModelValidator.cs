/*
 * FluentValidation rules for the dialog model. Each selector reaches into the wrapped
 * EmployeeFamilyMember, so the rules check the entity's fields and not the model itself.
 */
using FluentValidation;
using Zenrinia.Spa.Extensions;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeFamilyMembers
{
    /// <summary>
    /// Validador del modelo de la clase <see cref="EmployeeFamilyMemberEditDialogModel"/>
    /// </summary>
    public class EmployeeFamilyMemberEditDialogModelValidator : AbstractValidator<EmployeeFamilyMemberEditDialogModel>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public EmployeeFamilyMemberEditDialogModelValidator()
        {
            // Each rule goes through the shared AddValidateString extension with true and a length
            // figure: 100 for both name fields and 16 for the legal identification code.
            RuleFor(data => data.EmployeeFamilyMember.FirstName)
                .AddValidateString(true, 100);
            
            RuleFor(data => data.EmployeeFamilyMember.LastName)
                .AddValidateString(true, 100);
            
            RuleFor(data => data.EmployeeFamilyMember.LegalIdentificationCode)
                .AddValidateString(true, 16);
        }
    }
}
