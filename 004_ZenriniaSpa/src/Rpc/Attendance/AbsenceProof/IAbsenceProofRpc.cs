/*
 * Declares absence proof calls: an existence check over employees and dates, bulk creation for
 * employees, deletion by id, a per-employee day lookup, a save, and a company search over
 * employees and a date range.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data.Attendance.AbsenceProofs;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Rpc.Attendance.Data;

namespace Zenrinia.Spa.Rpc.Attendance.AbsenceProof
{
    public interface IAbsenceProofRpc
    {
        Task<bool> CheckAbsenceProofsExistAsync(IEnumerable<long> idEmployees, IEnumerable<DateTime> dates);
        Task<AbsenceProofsCreationResult> CreateAbsenceProofsForEmployeesAsync(AbsenceProofsCreationArgs args);
        Task DeleteAbsenceProofAsync(long idAbsenceProof);
        Task<IEnumerable<AbsenceProof2>> GetWorkingDayAbsenceProofsAsync(long idEmployee, DateTime dayDate);
        Task<AbsenceProof2> SaveAbsenceProofAsync(AbsenceProof2 entity);
        /// <summary>
        /// untilDate closes the range that fromDate opens.
        /// </summary>
        Task<IEnumerable<AbsenceProof2>> SearchAbsenceProofsAsync(long idCompany, IEnumerable<long> idEmployees, DateTime fromDate, DateTime untilDate);
    }
}
