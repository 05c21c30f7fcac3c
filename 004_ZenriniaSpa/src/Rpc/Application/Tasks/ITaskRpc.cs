/*
 * Declares task calls: a state lookup, a per-company list of a user's tasks, deletion, an output
 * download URL by ticket, and creation of compute-days and employee recalculation tasks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Dto.Application;
using Zenrinia.Spa.Rpc.Application.Data;
using Zenrinia.Spa.Rpc.Attendance.Data;

namespace Zenrinia.Spa.Rpc.Application.Tasks
{
    public interface ITaskRpc
    {
        Task<TaskStateDto> GetTaskStateAsync(long idTask);

        Task<IEnumerable<TaskUserInfo>> GetCompanyUserTasks(long idCompany, long idOwnerUser);

        Task DeleteAsync(long idTask);

        Task<string> GetTaskOutputDownloadUrlAsync(string ticketId, string webAppRootPath);

        /// <summary>
        /// fromDate and toDate bound the range, and forceRecalculate is chosen per call.
        /// </summary>
        Task CreateTaskComputeDaysAsync(long idCompany, IEnumerable<long> idEmployees, DateTime fromDate,
            DateTime toDate, bool forceRecalculate);

        Task CreateTaskRecalculationEmployeesAsync(long idCompany, IEnumerable<long> idEmployees);
    }
}
