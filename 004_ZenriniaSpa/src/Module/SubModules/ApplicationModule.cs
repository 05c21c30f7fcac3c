/*
 * Registers the application-wide services of the SPA: URL, date-time, Telerik component and
 * localization, caching and JS interop services, the facades, sixteen gRPC client types through
 * the shared GrpcClientRegistrationHelper, sixteen scoped Rpc interfaces whose names match those
 * clients, the shared-state services, and FluentValidation validators for the dialog models.
 * Everything except the gRPC clients goes straight into the collection passed to
 * ContributeServices; the clients go through the helper that ZenriniaSpaCommonsModule built on
 * that same collection. Lifetimes differ by group: most services are scoped, the id provider and
 * the validators are transient, and the components messenger is a singleton.
 */
using FluentValidation;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Telerik.Blazor.Services;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Grpc.Services.Application.ApiApplication;
using Zenrinia.Grpc.Services.Application.App;
using Zenrinia.Grpc.Services.Application.Attachment;
using Zenrinia.Grpc.Services.Application.Auth;
using Zenrinia.Grpc.Services.Application.CustomConfiguration;
using Zenrinia.Grpc.Services.Application.DataVariations;
using Zenrinia.Grpc.Services.Application.Domain;
using Zenrinia.Grpc.Services.Application.License;
using Zenrinia.Grpc.Services.Application.Parameter;
using Zenrinia.Grpc.Services.Application.Task;
using Zenrinia.Grpc.Services.Application.User;
using Zenrinia.Grpc.Services.Application.UserAssignedCompany;
using Zenrinia.Grpc.Services.Application.UserAuthorization;
using Zenrinia.Grpc.Services.Application.UserNotification;
using Zenrinia.Grpc.Services.Application.Variable;
using Zenrinia.Spa.Facade.Application;
using Zenrinia.Spa.Facade.Notifications;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Model.Dialogs;
using Zenrinia.Spa.Rpc.Application;
using Zenrinia.Spa.Rpc.Application.ApiApplications;
using Zenrinia.Spa.Rpc.Application.Attachments;
using Zenrinia.Spa.Rpc.Application.DataVariations;
using Zenrinia.Spa.Rpc.Application.Licenses;
using Zenrinia.Spa.Rpc.Application.Parameters;
using Zenrinia.Spa.Rpc.Application.Tasks;
using Zenrinia.Spa.Rpc.Application.UserAssignedCompany;
using Zenrinia.Spa.Rpc.Application.UserAuthorizations;
using Zenrinia.Spa.Rpc.Application.UserNotifications;
using Zenrinia.Spa.Rpc.Application.Variables;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Application.ComponentsMessaging;
using Zenrinia.Spa.Services.Application.Sentry;
using Zenrinia.Spa.Services.Cache;
using Zenrinia.Spa.Services.JsInterop;
using Zenrinia.Spa.Services.L10n;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Validators.Dialogs;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Module.SubModules
{
    internal class ApplicationModule : IDependencyInjectionModule
    {
        private readonly GrpcClientRegistrationHelper _grpcHelper;

        public ApplicationModule(GrpcClientRegistrationHelper grpcHelper)
        {
            _grpcHelper = grpcHelper;
        }

        /// <summary>
        /// Registration order matters only when a service type is registered twice; otherwise the
        /// container resolves each type regardless of where it was added.
        /// </summary>
        public void ContributeServices(IServiceCollection services, IConfiguration configuration)
        {
            services.AddScoped<ISentrySupportService, SentrySupportService>();
            services.AddScoped<IUrlService, UrlService>();
            services.AddScoped<DateTimeService>();

            services.AddTelerikBlazor();
            // Placed after AddTelerikBlazor so that, because the default container resolves the
            // last registration of a service type, this resx-based localizer is the one resolved
            // for ITelerikStringLocalizer.
            services.AddScoped(typeof(ITelerikStringLocalizer), typeof(TelerikResxLocalizer));

            services.AddScoped<JsGridConfigurationManagerService>();
            // Transient: every injection gets a new instance, so nothing held by one consumer's
            // instance is visible to another.
            services.AddTransient<IdProviderService>();

            services.AddScoped<IAppInfoService, AppInfoService>();
            services.AddScoped<IGeolocationService, GeolocationService>();
            // Adds the framework IMemoryCache; AddMemoryCache uses TryAdd, so calling it again
            // elsewhere does not create a second registration.
            services.AddMemoryCache();
            services.AddScoped<ICacheService, CacheService>();
            services.AddScoped<IAppCommonsService, AppCommonsService>();

            // The only AddSingleton call in this module: one instance lives as long as the
            // container and is shared across all scopes, so it must not hold on to scoped services
            // registered here.
            services.AddSingleton<IComponentsMessengerService, ComponentsMessengerService>();

            // Consumers depend on IAttachmentFacadeService, so the attachment storage
            // implementation is chosen here and can be swapped in this one line.
            services.AddScoped<IAttachmentFacadeService, AttachmentS3FacadeService>();
            services.AddScoped<IUserFacadeService, UserFacadeService>();
            services.AddScoped<IUserNotificationsFacade, UserNotificationsFacade>();

            services.AddScoped<ICommonsJsInterop, CommonsJsInterop>();
            services.AddScoped<IModuleImporterInteropService, ShimModuleImporterInteropService>();
            services.AddScoped<IJsInteropObjectsFactoryService, JsInteropObjectsFactoryService>();

            // Sixteen client types; the helper already holds the gRPC client factory and the
            // service collection, so only the type is supplied here.
            _grpcHelper.Add<ApiApplicationGrpcService.ApiApplicationGrpcServiceClient>();
            _grpcHelper.Add<AppGrpcService.AppGrpcServiceClient>();
            _grpcHelper.Add<AttachmentGrpcService.AttachmentGrpcServiceClient>();
            _grpcHelper.Add<AttachmentCategoryGrpcService.AttachmentCategoryGrpcServiceClient>();
            _grpcHelper.Add<CustomConfigurationGrpcService.CustomConfigurationGrpcServiceClient>();
            _grpcHelper.Add<AuthGrpcService.AuthGrpcServiceClient>();
            _grpcHelper.Add<DataVariationGrpcService.DataVariationGrpcServiceClient>();
            _grpcHelper.Add<DomainGrpcService.DomainGrpcServiceClient>();
            _grpcHelper.Add<LicenseGrpcService.LicenseGrpcServiceClient>();
            _grpcHelper.Add<ParameterGrpcService.ParameterGrpcServiceClient>();
            _grpcHelper.Add<TaskGrpcService.TaskGrpcServiceClient>();
            _grpcHelper.Add<UserAssignedCompanyGrpcService.UserAssignedCompanyGrpcServiceClient>();
            _grpcHelper.Add<UserAuthorizationGrpcService.UserAuthorizationGrpcServiceClient>();
            _grpcHelper.Add<UserGrpcService.UserGrpcServiceClient>();
            _grpcHelper.Add<UserNotificationGrpcService.UserNotificationGrpcServiceClient>();
            _grpcHelper.Add<VariableGrpcService.VariableGrpcServiceClient>();

            // Each of these sixteen Rpc interfaces shares its name with one of the client types
            // above and is scoped, one instance per scope.
            services.AddScoped<IApiApplicationRpc, ApiApplicationRpc>();
            services.AddScoped<IAppRpc, AppRpc>();
            services.AddScoped<IAttachmentCategoryRpc, AttachmentCategoryRpc>();
            services.AddScoped<IAttachmentRpc, AttachmentRpc>();
            services.AddScoped<IAuthRpc, AuthRpc>();
            services.AddScoped<ICustomConfigurationRpc, CustomConfigurationRpc>();
            services.AddScoped<IDataVariationRpc, DataVariationRpc>();
            services.AddScoped<IDomainRpc, DomainRpc>();
            services.AddScoped<ILicenseRpc, LicenseRpc>();
            services.AddScoped<IParameterRpc, ParameterRpc>();
            services.AddScoped<ITaskRpc, TaskRpc>();
            services.AddScoped<IUserRpc, UserRpc>();
            services.AddScoped<IUserAuthorizationRpc, UserAuthorizationRpc>();
            services.AddScoped<IUserAssignedCompanyRpc, UserAssignedCompanyRpc>();
            services.AddScoped<IUserNotificationRpc, UserNotificationRpc>();
            services.AddScoped<IVariableRpc, VariableRpc>();

            // The registry is resolved through its interface; the state services after it are
            // registered by concrete type, so they are injected by class.
            services.AddScoped<ISharedStateRegistryService, SharedStateRegistryService>();
            services.AddScoped<GraphicSettingsSharedStateService>();
            services.AddScoped<CountriesStateService>();
            services.AddScoped<CustomConfigurationsSharedStateService>();
            services.AddScoped<DomainSharedStateService>();
            services.AddScoped<GlobalDialogsStateService>();
            services.AddScoped<SpinnerStateService>();
            services.AddScoped<ToastStateService>();
            services.AddScoped<UserAssignedCompanySharedStateService>();
            services.AddScoped<UsersSharedStateService>();
            services.AddScoped<ApplicationStateFacadeService>();

            // Validators are transient, so each resolution builds a fresh FluentValidation
            // validator; consumers ask for IValidator<T> with the dialog model as T.
            services.AddTransient<IValidator<DateSelectionDialogModel>, DateSelectionDialogModelValidator>();
            services.AddTransient<IValidator<NameEditDialogModel>, NameEditDialogModelValidator>();
            services.AddTransient<IValidator<NoteEditDialogModel>, NoteEditDialogModelValidator>();
            services.AddTransient<IValidator<PasswordEditDialogModel>, PasswordEditDialogModelValidator>();
            services.AddTransient<IValidator<TimeQuantityDialogModel>, TimeQuantityDialogModelValidator>();
            services.AddTransient<IValidator<SimpleClosingDateEditDialogModel>, SimpleClosingDateEditDialogModelValidator>();
            // Fully qualified because the namespace of this dialog model and its validator is not
            // imported above.
            services.AddTransient<IValidator<Views.Components.Dialogs.SetLockingDate.SetLockingDateDialogModel>,
                Views.Components.Dialogs.SetLockingDate.SetLockingDateDialogModelValidator>();
        }
    }
}
