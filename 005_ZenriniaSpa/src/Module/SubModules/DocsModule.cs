/*
 * Registers the document area's three validators and three view models with the dependency
 * injection container, all as transient services.
 */
using FluentValidation;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Spa.Views.Components.Documents.DocumentCategories;
using Zenrinia.Spa.Views.Components.Documents.DocumentCategories.DocumentCategoryEdit;
using Zenrinia.Spa.Views.Components.Documents.DocumentRules;
using Zenrinia.Spa.Views.Components.Documents.DocumentRules.DocumentRuleEdit;
using Zenrinia.Spa.Views.Components.Documents.DocumentsManagement;

namespace Zenrinia.Spa.Module.SubModules;

internal class DocsModule : IDependencyInjectionModule
{
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        // Validators
        services.AddTransient<IValidator<DocumentCategoryEditDialogModel>, DocumentCategoryEditDialogModelValidator>();
        services.AddTransient<IValidator<DocumentRuleEditDialogModel>, DocumentRuleEditDialogModelValidator>();
        // The partially qualified names resolve through the enclosing Zenrinia.Spa namespace, so
        // the DocumentEdit types need no using directive. The validator is still keyed by
        // IValidator of that exact model type.
        services.AddTransient<IValidator<Views.Components.Documents.DocumentsManagement.DocumentEdit.DocumentEditDialogModel>,
            Views.Components.Documents.DocumentsManagement.DocumentEdit.DocumentEditDialogModelValidator>();

        // View models
        services.AddTransient<DocumentCategoriesComponentViewModel>();
        services.AddTransient<DocumentRulesComponentViewModel>();
        services.AddTransient<DocumentsManagementComponentViewModel>();
    }
}
