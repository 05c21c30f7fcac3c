/*
 * Registers the documents area with dependency injection. Four document-related gRPC client types
 * go to the injected helper, each documents RPC interface is bound to its implementation with
 * scoped lifetime, and two shared state services are added by concrete type. Nothing is built
 * here; instances come into being only when something resolves them.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using static Zenrinia.Grpc.Services.Docs.Document.DocumentGrpcService;
using static Zenrinia.Grpc.Services.Docs.DocumentAssigned.DocumentAssignedGrpcService;
using static Zenrinia.Grpc.Services.Docs.DocumentCategory.DocumentCategoryGrpcService;
using static Zenrinia.Grpc.Services.Docs.DocumentRule.DocumentRuleGrpcService;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Rpc.Docs.Document;
using Zenrinia.Spa.Rpc.Docs.DocumentAssigned;
using Zenrinia.Spa.Rpc.Docs.DocumentCategories;
using Zenrinia.Spa.Rpc.Docs.DocumentRules;
using Zenrinia.Spa.State.Docs;

namespace Zenrinia.Spa.Module.SubModules;

internal class DocsModule : IDependencyInjectionModule
{
    private readonly GrpcClientRegistrationHelper _grpcHelper;

    public DocsModule(GrpcClientRegistrationHelper grpcHelper)
    {
        _grpcHelper = grpcHelper;
    }

    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        _grpcHelper.Add<DocumentGrpcServiceClient>();
        _grpcHelper.Add<DocumentAssignedGrpcServiceClient>();
        _grpcHelper.Add<DocumentCategoryGrpcServiceClient>();
        _grpcHelper.Add<DocumentRuleGrpcServiceClient>();

        services.AddScoped<IDocumentRpc, DocumentRpc>();
        services.AddScoped<IDocumentAssignedRpc, DocumentAssignedRpc>();
        services.AddScoped<IDocumentCategoryRpc, DocumentCategoryRpc>();
        services.AddScoped<IDocumentRuleRpc, DocumentRuleRpc>();

        // Scoped and registered by class, so components in one DI scope that request these types
        // receive the same instance.
        services.AddScoped<DocumentCategoriesSharedStateService>();
        services.AddScoped<DocumentRulesSharedStateService>();
    }
}
