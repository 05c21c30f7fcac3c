/*
 * Builds a pay export request from PayExportArgs, sends it, and copies the produced file and its
 * flags into a PayExportResult. It also reads and saves a company's pay file format options, which
 * are held as a single string.
 */
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data.Export.PayFileExport;
using Zenrinia.Grpc.Model.Export;
using Zenrinia.Grpc.Services.Export.PayExport;
using Zenrinia.Grpc.Shared.Extensions;

namespace Zenrinia.Spa.Rpc.Export.PayFileExport;

/// <summary>
/// Thin wrapper over the pay export gRPC client. Call failures propagate as RpcException.
/// </summary>
public class PayFileExportRpc : IPayFileExportRpc
{
    private readonly PayExportGrpcService.PayExportGrpcServiceClient _payExportClient;

    public PayFileExportRpc(PayExportGrpcService.PayExportGrpcServiceClient payExportClient)
    {
        _payExportClient = payExportClient;
    }

    public async Task<PayExportResult> CreatePayExportFileAsync(PayExportArgs options)
    {
        // Every argument is copied field by field; the dates pass through AsTimestampNoUtc and the
        // format enum through an integer cast.
        var args = new PayExportArgsDto
        {
            IdDomain = options.IdDomain,
            IdCompany = options.IdCompany,
            FromDate = options.FromDate.AsTimestampNoUtc(),
            ToDate = options.ToDate.AsTimestampNoUtc(),
            // The 001 enum and the gRPC enum share their numeric values.
            PayFileExportFormat = (Zenrinia.Grpc.Model.Application.PayFileFormat)(int)options.PayFileExportFormat,
            IdCustomConfigurationPayFileExportFormat = options.IdCustomConfigurationPayFileExportFormat,
            FileName = options.FileName ?? string.Empty,
            ExportCode1 = options.ExportCode1,
            ExportCode2 = options.ExportCode2,
            IdPayExportConfiguration = options.IdPayExportConfiguration,
            CreateAsProcessTask = options.CreateAsProcessTask,
            IdUser = options.IdUser
        };
        // Employee ids are appended after the initializer because the repeated field has no
        // setter.
        args.IdEmployees.AddRange(options.IdEmployees);

        var response = await _payExportClient.CreatePayExportFileAsync(new CreatePayExportFileRequest { Args = args });

        // The Result message of the reply is read field by field, and FileContent is turned into a
        // plain byte array for the caller.
        var result = response.Result;
        return new PayExportResult
        {
            FileName = result.FileName,
            FileContent = result.FileContent.ToByteArray(),
            IsZipFile = result.IsZipFile,
            WorkingDaysAnomaliesFound = result.WorkingDaysAnomaliesFound,
            ExportTaskCancelled = result.ExportTaskCancelled
        };
    }

    /// <summary>
    /// Null when the company has no options stored.
    /// </summary>
    public async Task<PayFileFormatOptions> GetPayFileFormatOptionsAsync(long idCompany)
    {
        var response = await _payExportClient
            .GetPayFileFormatOptionsAsync(new GetPayFileFormatOptionsRequest { IdCompany = idCompany });

        // An absent Options message maps to null; a present one is wrapped with its string
        // unchanged, and that string may be empty.
        return response.Options == null ? null : new PayFileFormatOptions { Options = response.Options.Options };
    }

    public async Task SavePayFileFormatOptionsAsync(long idCompany, PayFileFormatOptions options)
    {
        // A null options string is sent as an empty string, because a protobuf string field holds
        // no null; the reply is not read.
        await _payExportClient
            .SavePayFileFormatOptionsAsync(new SavePayFileFormatOptionsRequest
            {
                IdCompany = idCompany,
                Options = new PayFileFormatOptionsDto { Options = options.Options ?? string.Empty }
            });
    }
}
