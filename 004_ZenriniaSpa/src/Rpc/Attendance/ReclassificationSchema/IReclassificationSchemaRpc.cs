/*
 * Declares the asynchronous contract for the reclassification schemas of a companies group. It
 * lists schemas, reads one, reads its operations, deletes one, and saves a schema together with
 * its operations.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.ReclassificationSchema
{
    public interface IReclassificationSchemaRpc
    {
        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Attendance.ReclassificationSchema2>> GetReclassificationSchemasAsync(long idCompaniesGroup);

        Task<Gallerio.Zenrinia.DomainModel.Attendance.ReclassificationSchema2> GetReclassificationSchemaAsync(long id);

        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Attendance.ReclassificationSchemaOperation2>> GetReclassificationSchemaOperationsAsync(long idReclassificationSchema);

        Task DeleteReclassificationSchemaAsync(long id);

        /// <summary>
        /// The schema and its operations are sent in one call.
        /// GetReclassificationSchemaOperationsAsync reads the operations back using the schema id.
        /// </summary>
        Task<Gallerio.Zenrinia.DomainModel.Attendance.ReclassificationSchema2> SaveReclassificationSchemaAsync(
            Gallerio.Zenrinia.DomainModel.Attendance.ReclassificationSchema2 reclassificationSchema,
            IEnumerable<Gallerio.Zenrinia.DomainModel.Attendance.ReclassificationSchemaOperation2> operations);
    }
}
