/*
 * Maps reclassification schemas and their operations between ReclassificationSchema2 and
 * ReclassificationSchemaOperation2 entities and the gRPC service messages. Schemas are listed per
 * companies group and read or deleted by id, while operations are read separately by schema id but
 * saved together with their schema in one request. Each method awaits a single client call and
 * converts the reply with the shared ToEntity, ToEntities and ToDto extensions.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Services.Attendance.ReclassificationSchema;
using Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.ReclassificationSchema;

public class ReclassificationSchemaRpc : IReclassificationSchemaRpc
{
    private readonly ReclassificationSchemaGrpcService.ReclassificationSchemaGrpcServiceClient _reclassificationSchemaClient;

    public ReclassificationSchemaRpc(ReclassificationSchemaGrpcService.ReclassificationSchemaGrpcServiceClient reclassificationSchemaClient)
    {
        _reclassificationSchemaClient = reclassificationSchemaClient;
    }

    public async Task DeleteReclassificationSchemaAsync(long id)
    {
        await _reclassificationSchemaClient.DeleteReclassificationSchemaAsync(new DeleteReclassificationSchemaRequest
        {
            Id = id
        });
    }

    public async Task<IEnumerable<ReclassificationSchemaOperation2>> GetReclassificationSchemaOperationsAsync(long idReclassificationSchema)
    {
        var request = new GetReclassificationSchemaOperationsRequest
        {
            IdReclassificationSchema = idReclassificationSchema
        };
        var response = await _reclassificationSchemaClient.GetReclassificationSchemaOperationsAsync(request);

        return response.Operations.ToEntities();
    }

    public async Task<IEnumerable<ReclassificationSchema2>> GetReclassificationSchemasAsync(long idCompaniesGroup)
    {
        var request = new GetReclassificationSchemasRequest
        {
            IdCompaniesGroup = idCompaniesGroup
        };
        var response = await _reclassificationSchemaClient.GetReclassificationSchemasAsync(request);

        // Schemas are mapped one by one and copied into an array, so the returned sequence is
        // fully built before the method returns and can be enumerated repeatedly.
        return response
            .ReclassificationSchemas
            .Select(o => o.ToEntity())
            .ToArray();
    }

    public async Task<ReclassificationSchema2?> GetReclassificationSchemaAsync(long id)
    {
        var request = new GetReclassificationSchemaRequest
        {
            Id = id
        };
        var response = await _reclassificationSchemaClient.GetReclassificationSchemaAsync(request);

        // A reply whose ReclassificationSchema field was not set gives null here rather than a
        // converted entity.
        return response.ReclassificationSchema?.ToEntity();
    }

    public async Task<ReclassificationSchema2> SaveReclassificationSchemaAsync(
        ReclassificationSchema2 reclassificationSchema,
        IEnumerable<ReclassificationSchemaOperation2> operations)
    {
        var request = new SaveReclassificationSchemaRequest
        {
            ReclassificationSchema = reclassificationSchema.ToDto()
        };
        // The whole operation list travels in the same request as the schema, and the reply
        // carries only the saved schema, not the operations.
        request.Operations.AddRange(operations.ToDtos());

        var response = await _reclassificationSchemaClient.SaveReclassificationSchemaAsync(request);

        return response.ReclassificationSchema.ToEntity();
    }
}
