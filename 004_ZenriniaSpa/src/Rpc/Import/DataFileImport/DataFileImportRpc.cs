/*
 * Sends a file's bytes, with a company id and an import type, to the import gRPC service and hands
 * back the service's result DTO without mapping it.
 */
using Google.Protobuf;
using Gallerio.Zenrinia.Data.Import.DataFileImport;
using Zenrinia.Grpc.Model.Import;
using Zenrinia.Grpc.Services.Import.DataFileImport;

namespace Zenrinia.Spa.Rpc.Import.DataFileImport;

public class DataFileImportRpc : IDataFileImportRpc
{
    private readonly DataFileImportGrpcService.DataFileImportGrpcServiceClient _dataFileImportClient;
    
    public DataFileImportRpc(DataFileImportGrpcService.DataFileImportGrpcServiceClient dataFileImportClient)
    {
        _dataFileImportClient = dataFileImportClient;
    }
    
    
    public async Task<DataFileImportResultDto> ImportDataFileAsync(long idCompany, byte[] data, 
        DataFileImportType dataFileImportType)
    {
        // CopyFrom copies the array, so changing data after the call does not alter the request,
        // and the enum is sent as its numeric value.
        var request = new ImportDataFileRequest
        {
            FileContent = ByteString.CopyFrom(data),
            IdCompany = idCompany,
            ImportType = (int)dataFileImportType
        };
        
        var response = await _dataFileImportClient.ImportDataFileAsync(request);

        return response.Result;
    }
}
