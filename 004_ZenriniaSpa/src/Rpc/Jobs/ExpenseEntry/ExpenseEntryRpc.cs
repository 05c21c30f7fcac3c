/*
 * Bridges expense entry operations to the injected gRPC client. It offers a filtered info query
 * over a period, one employee's entries for a month with the ids of entries that have attachments,
 * a combined save-and-delete, and the employees with entries in a period. Dates are sent through
 * AsTimestampNoUtc and entities through the extension methods; the client is the only state.
 */
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf.WellKnownTypes;
using Gallerio.Zenrinia.Data.Jobs;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Grpc.Services.Jobs.ExpenseEntry;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.Expenses;
using Zenrinia.Grpc.Shared.Extensions.Model.Jobs;
using Zenrinia.Spa.Rpc.Jobs.Data;

namespace Zenrinia.Spa.Rpc.Jobs.ExpenseEntry;

public class ExpenseEntryRpc : IExpenseEntryRpc
{
    private readonly ExpenseEntryGrpcService.ExpenseEntryGrpcServiceClient _expenseEntryClient;

    public ExpenseEntryRpc(ExpenseEntryGrpcService.ExpenseEntryGrpcServiceClient expenseEntryClient)
    {
        _expenseEntryClient = expenseEntryClient;
    }
    
    
    public async Task<IEnumerable<ExpenseEntryInfoData>> GetExpenseEntriesInfoAsync(
        GetExpenseEntriesInfoArgs args)
    {
        // FromDate and ToDate go through the same AsTimestampNoUtc call used in
        // GetIdEmployeesWithExpenseEntriesInPeriod, so both queries send periods alike.
        var request = new GetExpenseEntriesInfoRequest
        {
            FromDate = args.FromDate.AsTimestampNoUtc(),
            ToDate = args.ToDate.AsTimestampNoUtc(),
            IdCompany = args.IdCompany
        };

        // Each list is added only when it is non-null and has items, so a null filter and an empty
        // one produce the same request. IdEmployees is checked with ?. even though its property is
        // declared non-nullable.
        if (args.IdEmployees?.Any() == true)
            request.IdEmployees.AddRange(args.IdEmployees);
      
        if (args.IdExpenseCausalFilter?.Any() == true)
            request.IdExpenseCausalFilter.AddRange(args.IdExpenseCausalFilter);
        
        if (args.IdCustomerFilter?.Any() == true)
            request.IdCustomerFilter.AddRange(args.IdCustomerFilter);
        
        // Approval states are converted one by one to the gRPC enum with AsExpenseApprovalState
        // before being added.
        if (args.ApprovalStateFilter?.Any() == true)
            request.ApprovalStatusFilter.AddRange(args.ApprovalStateFilter.Select(o => o.AsExpenseApprovalState()));

        var grpcResponse = await _expenseEntryClient.GetExpenseEntriesInfoAsync(request);

        return grpcResponse.EntriesInfo.ToEntities();
    }
    
    
    public async Task<GetMonthExpenseEntriesResult> GetMonthExpenseEntriesAsync(long idEmployee,
        int year, int month)
    {
        var request = new GetMonthExpenseEntriesRequest
        {
            IdEmployee = idEmployee,
            Year = year,
            Month = month
        };

        
        var response = await _expenseEntryClient.GetMonthExpenseEntriesAsync(request);
        
        // The two lists are filled independently from the reply; nothing here ties an id in
        // IdEntriesWithAttachments to an entry in ExpenseEntries.
        var result = new GetMonthExpenseEntriesResult();
        
        result.ExpenseEntries.AddRange(response.ExpenseEntries.ToEntities());
        result.IdEntriesWithAttachments.AddRange(response.IdEntriesWithAttachments);

        return result;
    }
    
    
    /// <summary>
    /// Saves and deletes travel in one request, both carrying the company and companies group ids.
    /// </summary>
    public async Task SaveExpenseEntriesAsync(long idCompaniesGroup, long idCompany, IEnumerable<ExpenseEntry2> expenseEntriesToSave, 
        IEnumerable<long> idExpenseEntriesToDelete)
    {
        var request = new SaveExpenseEntriesRequest
        {
            IdCompany = idCompany,
            IdCompaniesGroup = idCompaniesGroup
        };
        
        request.ExpenseEntriesToSave.AddRange(expenseEntriesToSave.ToDtos());
        request.IdExpenseEntriesToDelete.AddRange(idExpenseEntriesToDelete);

        await _expenseEntryClient.SaveExpenseEntriesAsync(request);
    }

    public async Task<long[]> GetIdEmployeesWithExpenseEntriesInPeriod(long idCompany, DateTime fromDate, 
        DateTime toDate)
    {
        var request = new GetIdEmployeesWithExpenseEntriesInPeriodRequest
        {
            FromDate = fromDate.AsTimestampNoUtc(),
            IdCompany = idCompany,
            ToDate = toDate.AsTimestampNoUtc()
        };

        var response = await _expenseEntryClient.GetIdEmployeesWithExpenseEntriesInPeriodAsync(request);

        // ToArray copies the repeated field into a new array.
        return response.IdEmployees.ToArray();
    }
}
