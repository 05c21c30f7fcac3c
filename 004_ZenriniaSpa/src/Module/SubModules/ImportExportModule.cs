/*
 * Registers import and export support: a scoped data-grid export service, four export and import
 * gRPC client types handed to the helper, and the matching four RPC interfaces bound to
 * implementations with scoped lifetime.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using static Zenrinia.Grpc.Services.Export.PayExport.PayExportGrpcService;
using static Zenrinia.Grpc.Services.Export.AttendancesExport.AttendancesExportGrpcService;
using static Zenrinia.Grpc.Services.Import.DataFileImport.DataFileImportGrpcService;
using Zenrinia.Spa.Rpc.Export.PayFileExport;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Rpc.Export.AttendanceFileExport;
using Zenrinia.Spa.Rpc.Import.DataFileImport;
using static Zenrinia.Grpc.Services.Export.CompaniesExport.CompaniesExportGrpcService;
using Zenrinia.Spa.Rpc.Export.CompaniesFileExport;
using Zenrinia.Spa.Services.Application;

namespace Zenrinia.Spa.Module.SubModules;

internal class ImportExportModule : IDependencyInjectionModule
{
    private readonly GrpcClientRegistrationHelper _grpcHelper;

    public ImportExportModule(GrpcClientRegistrationHelper grpcHelper)
    {
        _grpcHelper = grpcHelper;
    }

    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        // Added before the clients, but since the collection only records descriptors, moving this
        // line changes nothing about when or how the service is built.
        services.AddScoped<IDataGridExportService, DataGridExportService>();
        
        _grpcHelper.Add<PayExportGrpcServiceClient>();
        _grpcHelper.Add<AttendancesExportGrpcServiceClient>();
        _grpcHelper.Add<CompaniesExportGrpcServiceClient>();
        _grpcHelper.Add<DataFileImportGrpcServiceClient>();

        // Each file export or import RPC is resolved through its interface and shared within a DI
        // scope.
        services.AddScoped<IPayFileExportRpc, PayFileExportRpc>();
        services.AddScoped<IAttendanceFileExportRpc, AttendanceFileExportRpc>();
        services.AddScoped<ICompaniesFileExportRpc, CompaniesFileExportRpc>();
        services.AddScoped<IDataFileImportRpc, DataFileImportRpc>();
    }
}
