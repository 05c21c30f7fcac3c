/*
 * Forwards due date operations to the gRPC client: archiving by id, a company-wide search, and
 * reading, deleting and saving single employee due dates. The search builds each DueDateWithState
 * by hand, while the other reads convert through the ToEntity/ToEntities extensions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data.HR;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Services.HR.DueDates;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.HR;

namespace Zenrinia.Spa.Rpc.HR.DueDates;

/// <summary>
/// Thin wrapper over the due date gRPC client: employee due dates by id, and the company-wide
/// search with each due date's state. Call failures propagate as RpcException.
/// </summary>
public class DueDateRpc : IDueDateRpc
{
    private readonly DueDateGrpcService.DueDateGrpcServiceClient _dueDateClient;

    public DueDateRpc(DueDateGrpcService.DueDateGrpcServiceClient dueDateClient)
    {
        _dueDateClient = dueDateClient;
    }

    public async Task ArchiveDueDatesAsync(IEnumerable<long> idDueDates)
    {
        // Only the ids are sent, with no company id, and the reply is not read.
        var request = new ArchiveDueDatesRequest();
        request.IdDueDates.AddRange(idDueDates);
        await _dueDateClient.ArchiveDueDatesAsync(request);
    }

    /// <summary>
    /// Each filter list is appended as it stands; an empty list leaves its repeated field empty.
    /// </summary>
    public async Task<IEnumerable<DueDateWithState>> SearchDueDatesAsync(long idCompany, DateTime fromDate, DateTime untilDate,
        IEnumerable<DueDateState> dueDateState, DueDateTypeForSearch? dueDateTypeForSearch, IEnumerable<long> idEmployees,
        IEnumerable<long> idEmployeeCategories, bool showArchived)
    {
        var request = new SearchDueDatesRequest
        {
            IdCompany = idCompany,
            FromDate = fromDate.AsTimestampNoUtc(),
            UntilDate = untilDate.AsTimestampNoUtc(),
            ShowArchived = showArchived,
            // No type means every type.
            DueDateTypeForSearch = (int?)dueDateTypeForSearch
        };
        // The 001 enums and the gRPC enums share their numeric values.
        request.DueDateStates.AddRange(dueDateState.Select(o => (Zenrinia.Grpc.Model.HR.DueDateState)(int)o));
        request.IdEmployees.AddRange(idEmployees);
        request.IdEmployeeCategories.AddRange(idEmployeeCategories);

        var response = await _dueDateClient.SearchDueDatesAsync(request);

        // DueDateType comes back as a plain integer and is cast straight to DueDateTypeForSearch,
        // in the same way the search type is sent. Date uses the non-nullable conversion and
        // ArchivedDateTime the nullable one. ToArray runs the mapping once.
        return response.DueDates.Select(o => new DueDateWithState
        {
            Id = o.Id,
            IdEmployee = o.IdEmployee,
            Date = o.Date.AsDateNoUtcNotNull(),
            DueDateType = (DueDateTypeForSearch)o.DueDateType,
            IdDueDateType = o.IdDueDateType,
            DueDateState = (DueDateState)(int)o.DueDateState,
            IsArchived = o.IsArchived,
            ArchivedDateTime = o.ArchivedDateTime.AsDateNoUtc(),
            EntityDescription = o.EntityDescription,
            CourseMinutes = o.CourseMinutes,
            IdDueDate = o.IdDueDate,
            IdEntity = o.IdEntity
        }).ToArray();
    }

    public async Task<IEnumerable<DueDate>> GetDueDatesAsync(long idEmployee)
    {
        var response = await _dueDateClient
            .GetDueDatesAsync(new GetDueDatesRequest { IdEmployee = idEmployee });

        return response.DueDates.ToEntities();
    }

    public async Task<DueDate> GetDueDateAsync(long id)
    {
        var response = await _dueDateClient
            .GetDueDateAsync(new GetDueDateRequest { Id = id });

        // Null when the response carries no due date.
        return response.DueDate?.ToEntity();
    }

    public async Task DeleteDueDateAsync(long id)
    {
        await _dueDateClient
            .DeleteDueDateAsync(new DeleteDueDateRequest { Id = id });
    }

    /// <summary>
    /// idEmployeeDueDateToRenew is nullable and is sent beside the due date. The due date returned
    /// is built from the reply, not from the argument.
    /// </summary>
    public async Task<DueDate> SaveDueDateAsync(DueDate employeeDueDate, long? idEmployeeDueDateToRenew)
    {
        var response = await _dueDateClient
            .SaveDueDateAsync(new SaveDueDateRequest
            {
                DueDate = employeeDueDate.ToDto(),
                IdEmployeeDueDateToRenew = idEmployeeDueDateToRenew
            });

        return response.DueDate.ToEntity();
    }
}
