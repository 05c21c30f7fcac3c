/*
 * Declares one asynchronous call that builds an Excel file of a company's employee hierarchy, with
 * flags for including inactive employees and for printing employee ids and registration numbers.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Util;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Export.CompaniesFileExport;

public interface ICompaniesFileExportRpc
{
    public Task<Ticket> CreateEmployeesHierarchyExcelFileAsync(long idCompany, bool includeInactiveEmployees, bool printIdEmployee, bool printEmployeeRegistrationNumber, EmployeesHyerarchy2 hyerarchy);
}
