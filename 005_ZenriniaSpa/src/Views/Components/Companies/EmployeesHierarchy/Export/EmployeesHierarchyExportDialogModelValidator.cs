/*
 * Gives the export dialog model a FluentValidation validator type.
 */
using FluentValidation;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeesHierarchy.Export
{
    public class EmployeesHierarchyExportDialogModelValidator : AbstractValidator<EmployeesHierarchyExportDialogModel> { }
}
