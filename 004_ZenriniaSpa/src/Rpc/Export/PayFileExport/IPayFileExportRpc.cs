/*
 * Declares creation of a pay export file from PayExportArgs, plus reading and saving
 * PayFileFormatOptions for one company.
 */
using Gallerio.Zenrinia.Data.Export.PayFileExport;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Export.PayFileExport;

public interface IPayFileExportRpc
{
    public Task<PayExportResult> CreatePayExportFileAsync(PayExportArgs options);
    Task<PayFileFormatOptions> GetPayFileFormatOptionsAsync(long idCompany);
    Task SavePayFileFormatOptionsAsync(long idCompany, PayFileFormatOptions options);
}
