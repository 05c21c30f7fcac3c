using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Util;
using Zenrinia.Grpc.Services.Export.CompaniesExport;

namespace Zenrinia.Spa.Rpc.Export.CompaniesFileExport;

/// <summary>
/// Thin wrapper over the companies export gRPC client. Call failures propagate as RpcException.
/// </summary>
public class CompaniesFileExportRpc : ICompaniesFileExportRpc
{
    private readonly CompaniesExportGrpcService.CompaniesExportGrpcServiceClient _companiesExportClient;

    public CompaniesFileExportRpc(CompaniesExportGrpcService.CompaniesExportGrpcServiceClient companiesExportClient)
    {
        _companiesExportClient = companiesExportClient;
    }

    /// <summary>
    /// Null when the server prepared no file.
    /// </summary>
    public async Task<Ticket> CreateEmployeesHierarchyExcelFileAsync(long idCompany, bool includeInactiveEmployees, bool printIdEmployee, bool printEmployeeRegistrationNumber, EmployeesHyerarchy2 hyerarchy)
    {
        var response = await _companiesExportClient
            .CreateEmployeesHierarchyExcelFileAsync(new CreateEmployeesHierarchyExcelFileRequest
            {
                IdCompany = idCompany,
                IncludeInactiveEmployees = includeInactiveEmployees,
                PrintIdEmployee = printIdEmployee,
                PrintEmployeeRegistrationNumber = printEmployeeRegistrationNumber,
                // The 001 enum and the gRPC enum share their numeric values.
                Hyerarchy = (Zenrinia.Grpc.Model.Companies.EmployeesHyerarchy)(int)hyerarchy
            });

        return string.IsNullOrEmpty(response.Ticket) ? null : new Ticket(response.Ticket);
    }
}
