/*
 * Adapter over the task gRPC client: each method turns its arguments into a request message,
 * awaits one call and maps the reply, if any, back to local types. It covers reading a task's
 * state, listing a user's tasks in a company, deleting a task, getting an output download URL and
 * queuing compute-days and recalculation tasks. No state is kept besides the injected client.
 */
using Google.Protobuf.WellKnownTypes;
using Grpc.Net.Client;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Telerik.Blazor.Extensions;
using Zenrinia.Grpc.Services.Application.Task;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Dto.Application;
using Zenrinia.Spa.Rpc.Application.Data;

namespace Zenrinia.Spa.Rpc.Application.Tasks
{
    public class TaskRpc : ITaskRpc
    {
        private readonly TaskGrpcService.TaskGrpcServiceClient _taskClient;

        public TaskRpc(TaskGrpcService.TaskGrpcServiceClient taskClient)
        {
            _taskClient = taskClient;
        }

        public async Task<TaskStateDto> GetTaskStateAsync(long idTask)
        {
            var request = new GetTaskStateRequest()
            {
                IdTask = idTask
            };
            var response = await _taskClient.GetTaskStateAsync(request);
            // The protobuf state enum is cast to TaskState2 by numeric value, so both enums must
            // keep matching numbers; an unknown number passes through as an unnamed TaskState2
            // value.
            var res = new TaskStateDto((Gallerio.Zenrinia.DomainModel.Application.TaskState2)response.State, response.Description);
            return res;
        }

        public async Task<IEnumerable<Gallerio.Zenrinia.Dto.Application.TaskUserInfo>> GetCompanyUserTasks(long idCompany, long idOwnerUser)
        {
            var request = new GetCompanyUserTasksRequest()
            {
                IdCompany=idCompany,
                IdOwnerUser=idOwnerUser
            };
            var response = await _taskClient.GetCompanyUserTasksAsync(request);
            return response.Tasks.ToEntities();
        }

        /// <summary>
        /// Returns nothing; completing the awaited call is the only signal of success.
        /// </summary>
        public async Task DeleteAsync(long idTask)
        {
            var request = new DeleteUserTaskRequest()
            {
                Id = idTask
            };

            await _taskClient.DeleteUserTaskAsync(request);
        }
        /// <summary>
        /// The ticket id goes into the request field named TickedId; the URL from the reply is
        /// returned unchanged.
        /// </summary>
        public async Task<string> GetTaskOutputDownloadUrlAsync(string ticketId, string webAppRootPath)
        {
            var request = new GetTaskOutputDownloadUrlRequest()
            {
                TickedId = ticketId,
                WebAppRootPath = webAppRootPath
            };
            var response = await _taskClient.GetTaskOutputDownloadUrlAsync(request);
            return response.Url;
        }
        public async Task CreateTaskComputeDaysAsync(long idCompany, IEnumerable<long> idEmployees, DateTime fromDate, DateTime toDate, bool forceRecalculate)
        {
            // Both dates are converted with AsTimestampNoUtc before sending, and the force flag is
            // passed straight through.
            var request = new CreateTaskComputeDaysRequest()
            {
                IdCompany= idCompany ,
                FromDate= fromDate.AsTimestampNoUtc(),
                ToDate= toDate.AsTimestampNoUtc(),
                ForceRecalculate= forceRecalculate
            };
            // Protobuf repeated fields have no setter, so ids are added after construction; an
            // empty sequence sends no employees, and a null one makes AddRange throw.
            request.IdEmployees.AddRange(idEmployees);

            await _taskClient.CreateTaskComputeDaysAsync(request);

        }
        public async Task CreateTaskRecalculationEmployeesAsync(long idCompany, IEnumerable<long> idEmployees)
        {
            var request = new CreateTaskRecalculationEmployeesRequest()
            {
                IdCompany = idCompany,
            };
            // Same pattern as the compute-days request: only the company and the employee ids are
            // sent.
            request.IdEmployees.AddRange(idEmployees);

            await _taskClient.CreateTaskRecalculationEmployeesAsync(request);

        }
    }

}
