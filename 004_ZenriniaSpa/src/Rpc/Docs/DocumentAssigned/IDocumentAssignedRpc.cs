/*
 * Declares asynchronous calls that assign documents to employees, optionally also to the company,
 * and that remove assignments by assignment id rather than by document id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Docs.DocumentAssigned;

public interface IDocumentAssignedRpc
{
    Task AssignDocumentsAsync(long idCompany, IEnumerable<long> idDocuments, IEnumerable<long> idEmployeesAssignees, bool assignToCompany);
    Task RemoveDocumentsAssignmentsAsync(long idCompany, IEnumerable<long> idAssignments);
}
