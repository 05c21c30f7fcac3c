/*
 * Registers the user administration dialog validator and the users list view model, both
 * transient. ApplicationModule, which runs after this one, registers an IValidator for the same
 * UserEditDialogModel type again.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Spa.Views.Components.Administration.Users;
using FluentValidation;

namespace Zenrinia.Spa.Module.SubModules;

internal class AdministrationModule : IDependencyInjectionModule
{
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        #region Validators
        
        services.AddTransient<IValidator<UserEditDialogModel>, UserEditDialogModelValidator>();

        #endregion
        
        #region View Models

        services.AddTransient<UsersComponentViewModel>();

        #endregion
    }
}
