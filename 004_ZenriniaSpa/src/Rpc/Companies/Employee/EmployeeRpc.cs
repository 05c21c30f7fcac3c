/*
 * Adapts the domain layer's employee operations to the generated gRPC employee client. Each method
 * builds a request message from domain values, sends it through the one injected client, and maps
 * the reply back to domain entities with the ToDto/ToEntity/ToEntities extension methods. Id and
 * tag lists go into the request's repeated fields with AddRange after the message is built. The
 * class keeps no state besides the client, so its methods need no call order. Only the three bulk
 * assignment methods route their call through GrpcClientHelper.Call; the others await the client
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data.Attendance;
using Gallerio.Zenrinia.Data.Companies;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Services.Companies.Employee;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Dto.Companies;
using Zenrinia.Grpc.Shared.Extensions.Model.Companies;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Rpc.Companies.Data;
using EmployeeGrpcClient = Zenrinia.Grpc.Services.Companies.Employee.EmployeeGrpcService.EmployeeGrpcServiceClient;

namespace Zenrinia.Spa.Rpc.Companies.Employee
{
	/// <summary>Rpc that handles calls to EmployeeGrpcService.</summary>
	public class EmployeeRpc : IEmployeeRpc
	{
		/// <summary>
		/// Generated client shared by every method. It is assigned once in the constructor and
		/// never replaced.
		/// </summary>
		private readonly EmployeeGrpcClient _employeeClient;

		/// <param name="employeeClient">EmployeeClient.</param>
		public EmployeeRpc(EmployeeGrpcClient employeeClient)
		{
			_employeeClient = employeeClient;
		}

		/// <inheritdoc />
		public async Task AlterEmployeesTagsAsync(IEnumerable<long> idEmployees, IEnumerable<string> tags, AlterTagOperation alterOperation)
		{
			var request = new AlterEmployeesTagsRequest
			{
				AlterOperation = alterOperation,
			};
			// Repeated protobuf fields are get-only properties, so the ids and tags are appended
			// after construction, keeping the order of the input sequences.
			request.IdEmployees.AddRange(idEmployees);
			request.Tags.AddRange(tags);
			await _employeeClient.AlterEmployeesTagsAsync(request);
		}

		/// <inheritdoc />
		public async Task AssignEmployeeSettingsAsync(long idCompany, IEnumerable<long> idEmployees, EmployeeApplicableSettings settings)
		{
			var req = new AssignEmployeeSettingsRequest
			{
				IdCompany = idCompany,
				Settings = settings.ToDto()
			};

			req.IdEmployees.AddRange(idEmployees);

			// Unlike most methods here, this call is wrapped in GrpcClientHelper.Call. The request
			// is fully built before the lambda, so only the remote call runs inside it.
			await GrpcClientHelper.Call(async () =>
			{
				await _employeeClient.AssignEmployeeSettingsAsync(req);
			});
		}

		/// <inheritdoc />
		public async Task AssignToEmployeeCategoryAsync(long idCompany, IEnumerable<long> idEmployees, long? idEmployeeCategory)
		{
			var req = new AssignToEmployeeCategoryRequest
			{
				IdCompany = idCompany,
				IdEmployeeCategory = idEmployeeCategory,
			};

			req.IdEmployees.AddRange(idEmployees);

			// Uses the same GrpcClientHelper.Call wrapping as the settings assignment. A null
			// category id is passed through as it stands.
			await GrpcClientHelper.Call(async () =>
			{
				await _employeeClient.AssignToEmployeeCategoryAsync(req);
			});
		}

		/// <inheritdoc />
		public async Task AssignToPlanningUnitAsync(long idCompany, IEnumerable<long> idEmployees, long? idPlanningUnit)
		{
			var req = new AssignToPlanningUnitRequest
			{
				IdCompany = idCompany,
				IdPlanningUnit = idPlanningUnit,
			};

			req.IdEmployees.AddRange(idEmployees);

			await GrpcClientHelper.Call(async () =>
			{
				await _employeeClient.AssignToPlanningUnitAsync(req);
			});
		}

		/// <inheritdoc />
		public async Task<IEnumerable<AbsentPresentData>> GetAbsentsPresentsAsync(GetAbsentsPresentsArgs args)
		{
			// Each optional argument becomes a value plus a flag. A null ClockingSourceType sends
			// the enum's default with FilterByClockingSourceType false, and a null TimeEnd sets
			// SearchInDateTimeRange false. The end is the start's calendar day plus TimeEnd: a
			// start of 08:30 with TimeEnd 17:00 gives 17:00 of that same day, and a null TimeEnd
			// yields midnight at the start of that day. The clocking source cast relies on both
			// enums sharing numeric values.
			var request = new GetAbsentsPresentsRequest
			{
				Absent = args.Absent,
				ClockingSourceType = (Zenrinia.Grpc.Model.Attendance.ClockingSourceType)args.ClockingSourceType.GetValueOrDefault(),
				FilterByClockingSourceType = args.ClockingSourceType != null,
				ClockingTerminalCode = args.ClockingTerminalCode,
				DateTimeEnd = args.DateTimeStart.Date.Add(args.TimeEnd ?? TimeSpan.Zero).AsTimestampUtc(),
				DateTimeStart = args.DateTimeStart.AsTimestampUtc(),
				IdCompany = args.IdCompany,
				Present = args.Present,
				SearchInDateTimeRange = args.TimeEnd != null
			};
			request.IdEmployees.AddRange(args.IdEmployees);
			var result = await _employeeClient.GetAbsentsPresentsAsync(request);
			var ret = result.Results.ToEntities();
			return ret;
		}

		/// <inheritdoc />
		public async Task<Gallerio.Zenrinia.DomainModel.Companies.Employee2> GetEmployeeAsync(long id)
		{
			var employee = (await _employeeClient.GetEmployeeAsync(new GetEmployeeRequest { Id = id })).Employee;
			// When the reply carries no employee, ?. makes this return null. The ! only silences
			// the nullable warning on the non-nullable return type.
			return employee?.ToEntity()!;
		}

		/// <inheritdoc />
		public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.Employee2>> GetEmployeesAsync(long idCompany)
		{
			var result = await _employeeClient.GetEmployeesAsync(new GetEmployeesRequest { IdCompany = idCompany });
			return result.Employees.ToEntities();
		}

		/// <inheritdoc/>
		public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.Employee2>> GetEmployeesByIdsAsync(long idCompany, IEnumerable<long> idEmployees)
		{
			var req = new GetEmployeesByIdsRequest { IdCompany = idCompany };
			req.IdEmployees.AddRange(idEmployees);

			var result = await _employeeClient.GetEmployeesByIdsAsync(req);
			return result.Employees.ToEntities();
		}

		/// <inheritdoc />
		public async Task<IEnumerable<long>> GetEmployeeIdsWithAnomaliesAsync(long idCompany, DateTime fromDate, DateTime toDate)
		{
			// Both bounds are converted with AsTimestampNoUtc, whereas GetAbsentsPresentsAsync
			// converts its range with AsTimestampUtc.
			var request = new GetEmployeeIdsWithAnomaliesRequest { IdCompany = idCompany, FromDate = fromDate.AsTimestampNoUtc(), ToDate = toDate.AsTimestampNoUtc() };
			var result = await _employeeClient.GetEmployeeIdsWithAnomaliesAsync(request);
			return result.IdEmployees;
		}

		/// <inheritdoc />
		public async Task<Dictionary<Gallerio.Zenrinia.DomainModel.Companies.Company2, Gallerio.Zenrinia.DomainModel.Companies.Employee2[]>> GetLinkableEmployeesAsync(long idCompany, long idCompaniesGroup)
		{
			var req = new GetLinkableEmployeesRequest { IdCompany = idCompany, IdCompaniesGroup = idCompaniesGroup };
			var result = await _employeeClient.GetLinkableEmployeesAsync(req);
			var companies = result.Companies.ToEntities();
			var employees = result.Employees.ToEntities();
			// Each company maps to the employees whose IdCompany equals its Id. With companies 1
			// and 2 and employees A(1), B(1), C(3), the result is {1: [A, B], 2: []}: a company
			// without employees gets an empty array, and C is dropped. The employee list is
			// scanned once per company.
			var ret = companies.ToDictionary(o => o, o => employees.Where(e => e.IdCompany == o.Id).ToArray());
			return ret;
		}

		/// <inheritdoc />
		public async Task<IEnumerable<EmployeesTreeNodeData>> GetTreeNodesForResponsibleAsync(long idResponsible, bool includeResponsible, EmployeesTreeViewMode treeViewMode)
		{
			// The domain tree view mode is cast to the gRPC enum by numeric value, so both enums
			// must keep matching numbers.
			var req = new GetTreeNodesForResponsibleRequest { IdResponsible = idResponsible, IncludeResponsible = includeResponsible, TreeViewMode = (Zenrinia.Grpc.Model.Companies.EmployeesTreeViewMode)treeViewMode };
			var result = await _employeeClient.GetTreeNodesForResponsibleAsync(req);
			return result.Nodes.ToEntities();
		}

		/// <inheritdoc />
		public async Task<IEnumerable<EmployeesTreeNodeData>> GetTreeNodesAsync(long idCompany)
		{
			var req = new GetTreeNodesRequest { IdCompany = idCompany };
			var result = await _employeeClient.GetTreeNodesAsync(req);
			return result.Nodes.ToEntities();
		}

		/// <inheritdoc />
		public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.Employee2>> GetEmployeesForResponsibleAsync(long idResponsible, bool includeResponsible)
		{
			var req = new GetEmployeesForResponsibleRequest { IdResponsible = idResponsible, IncludeResponsible = includeResponsible };
			var result = await _employeeClient.GetEmployeesForResponsibleAsync(req);
			return result.Employees.ToEntities();
		}

		/// <inheritdoc />
		public async Task SetEmployeeJobsLockingDateAsync(long idEmployee, DateTime lockingDate)
		{
			// The locking date is sent in the request's LogkingDate field after conversion with
			// AsTimestampNoUtc.
			await _employeeClient.SetEmployeeJobsLockingDateAsync(new SetEmployeeJobsLockingDateRequest { IdEmployee = idEmployee, LogkingDate = lockingDate.AsTimestampNoUtc() });
		}

		/// <inheritdoc />
		public async Task SetEmployeesExpensesLockingDateAsync(long idCompany, IEnumerable<long> idEmployees, DateTime lockingDate, bool forcePreviousDate)
		{
			// All listed employees share one locking date and one ForcePreviousDate flag in a
			// single request.
			var request = new SetEmployeesExpensesLockingDateRequest { IdCompany = idCompany, ForcePreviousDate = forcePreviousDate, LockingDate = lockingDate.AsTimestampNoUtc() };
			request.IdEmployees.AddRange(idEmployees);
			await _employeeClient.SetEmployeesExpensesLockingDateAsync(request);
		}

		/// <inheritdoc />
		public async Task DeleteEmployeeAsync(long id)
		{
			// The reply is not inspected. A failed gRPC call surfaces as an exception from the
			// generated client.
			await _employeeClient.DeleteEmployeeAsync(new DeleteEmployeeRequest { Id = id });
		}

		/// <inheritdoc />
		public async Task<Gallerio.Zenrinia.DomainModel.Companies.Employee2> SaveEmployeeAsync(Gallerio.Zenrinia.DomainModel.Companies.Employee2 employee, string? auditTrailComment = null)
		{
			// A null audit comment is sent as an empty string, since generated protobuf string
			// properties do not accept null.
			var req = new SaveEmployeeRequest { Employee = employee.ToDto(), AuditTrailComment = auditTrailComment ?? "" };
			// The employee returned is built from the service's reply, not the instance passed in,
			// so callers get whatever the service put in its reply.
			var ret = (await _employeeClient.SaveEmployeeAsync(req)).Employee.ToEntity();
			return ret;
		}
	}
}
