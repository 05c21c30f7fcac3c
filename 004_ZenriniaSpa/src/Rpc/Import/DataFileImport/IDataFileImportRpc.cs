/*
 * Declares one asynchronous import of a raw byte array into a company, with the kind of file given
 * by DataFileImportType.
 */
using Gallerio.Zenrinia.Data.Import.DataFileImport;
using System.Threading.Tasks;
using Zenrinia.Grpc.Model.Import;

namespace Zenrinia.Spa.Rpc.Import.DataFileImport;

public interface IDataFileImportRpc
{
    public Task<DataFileImportResultDto> ImportDataFileAsync(long idCompany, byte[] data, DataFileImportType dataFileImportType);
}
