/*
 * Registers the application shell's services (authentication state, toast notifications, local
 * storage, JavaScript interop, application context and menu authorizations), then its state
 * services, validators and view models for applications, users, variables, tasks and user
 * messages. All state services but one are scoped, which in Blazor WebAssembly means one instance
 * for the app's lifetime in the tab. The singletons are built once on first resolution, and
 * validators and view models are transient.
 */
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Blazored.Toast;
using Zenrinia.Spa.ViewModels.Application;
using FluentValidation;
using Zenrinia.Spa.Views.Components.Application.Dialogs;
using Zenrinia.Spa.Portal.State.Application;
using Zenrinia.Spa.ViewModels.Application.TasksCreationComponent;
using Zenrinia.Spa.ViewModels.Application.TasksQueueComponent;
using Zenrinia.Spa.Views.Components.Application.Variables;
using Zenrinia.Spa.Services.Application.LocalStorage;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Model.Application;
using Zenrinia.Spa.Model.Application.Dialogs;
using Zenrinia.Spa.Model.Application.TaskCreationgDialogs;
using Zenrinia.Spa.Services.Application.Authorizations;
using Zenrinia.Spa.Services.Application.Dev;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Validators.Application;
using Zenrinia.Spa.Validators.Application.TaskCreationDialogs;
using Zenrinia.Spa.Views.Components.Application.UserMessages;

namespace Zenrinia.Spa.Module.SubModules;

internal class ApplicationModule : IDependencyInjectionModule
{
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        #region Services

        // A singleton, so the one EmptyDevService instance created on first use serves every
        // consumer of IDevService.
        services.AddSingleton<IDevService,EmptyDevService>();
        
        // Blazor's authorization components resolve the AuthenticationStateProvider base type, so
        // registering the implementation under that type is what makes them read authentication
        // state from AuthenticationStateProviderService.
        services.AddScoped<AuthenticationStateProvider,AuthenticationStateProviderService>();
        
        // Adds the Blazored.Toast services so components can inject the toast service.
        services.AddBlazoredToast();
        
        services.AddScoped<IMainLocalStorageService,MainLocalStorageService>();
        
        // JavaScript interop is a singleton here while local storage and application context just
        // around it are scoped.
        services.AddSingleton<IMainJsInterop, MainJsInterop>();

        services.AddScoped<IApplicationContextProvider, MainApplicationContextProvider>();
        
        services.AddScoped<IMainMenuAuthorizationsService, MainMenuAuthorizationsService>();
        
        #endregion
        
        
        #region State Services

        services.AddScoped<ApiApplicationsSharedStateService>();
        
        services.AddScoped<ApplicationMainStateFacadeService>();
        
        services.AddScoped<AuthStateFacadeService>();
        
        services.AddScoped<AttachmentCategoriesStateService>();
        
        services.AddScoped<LoggedInUserStateService>();

        // The only singleton among the state services, so one EmptyLoggedInEmployeeStateService is
        // created on first use and returned for every injection of the interface.
        services.AddSingleton<ILoggedInEmployeeStateService, EmptyLoggedInEmployeeStateService>();

        services.AddScoped<MainMenuStateService>();
        
        services.AddScoped<UserMessagesSharedStateService>();

        services.AddScoped<UserAuthStateService>();

        services.AddScoped<VariablesSharedStateService>();

        #endregion

        #region Validators

        services.AddTransient<IValidator<ApiApplicationEditDialogModel>, ApiApplicationEditDialogModelValidator>();

        // AdministrationModule registers this same service type earlier; with
        // Microsoft.Extensions.DependencyInjection a single-service resolution returns the
        // registration added last, which is this one, since ZenriniaMainModule runs
        // ApplicationModule after AdministrationModule, while resolving all IValidator
        // registrations returns both.
        services.AddTransient<IValidator<Views.Components.Administration.Users.UserEditDialogModel>, UserEditDialogModelValidator>();
        
        services.AddTransient<IValidator<UserChangePasswordModel>, UserChangePasswordModelValidator>();
        
        services.AddTransient<IValidator<UserLoginModel>, UserLoginModelValidator>();

        services.AddTransient<IValidator<VariableEditDialogModel>, VariableEditDialogModelValidator>();

        services.AddTransient<IValidator<ProcessingComputeDialogModel>, ProcessingComputeDialogModelValidator>();
        
        services.AddTransient<IValidator<UserMessageEditDialogModel>, UserMessageEditDialogModelValidator>();
        
        #endregion

        #region View Models

        services.AddTransient<ApiApplicationsComponentViewModel>();
        
        services.AddTransient<TasksCreationComponentViewModel>();
        
        services.AddTransient<TasksQueueComponentViewModel>();
        
        services.AddTransient<Zenrinia.Spa.Views.Components.Application.UserMessages.UserMessagesComponentViewModel>();
        
        // This name is resolved through this file's imports, which do not include the
        // Administration.Users namespace that AdministrationModule uses for its
        // UsersComponentViewModel.
        services.AddTransient<UsersComponentViewModel>();

        services.AddTransient<VariablesComponentViewModel>();

        #endregion
    }
}
