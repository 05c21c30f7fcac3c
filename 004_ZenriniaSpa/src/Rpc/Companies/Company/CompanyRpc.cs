/*
 * Covers company records and three kinds of per-company settings over the generated company gRPC
 * client. Company2 entities are mapped with the model extensions, while notification, company and
 * print settings are DTO types mapped with ToEntity and ToDto in both directions. SaveCompanyAsync
 * and SaveCompanyWithSettingsAsync run inside GrpcClientHelper.Call; every other method awaits the
 * client directly. SaveCompanyWithSettingsAsync sends the company and its settings in one request
 * and returns nothing, so a caller that needs the stored company has to fetch it again.
 */
using Google.Protobuf.WellKnownTypes;
using Gallerio.Zenrinia.Dto.Company;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Services.Companies.Company;
using Zenrinia.Grpc.Services.Companies.Company.Model;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Dto.Companies;
using Zenrinia.Grpc.Shared.Extensions.Model.Companies;
using Zenrinia.Spa.Helpers;

namespace Zenrinia.Spa.Rpc.Companies.Company;

public class CompanyRpc : ICompanyRpc
{
    private readonly CompanyGrpcService.CompanyGrpcServiceClient _companyClient;

    public CompanyRpc(CompanyGrpcService.CompanyGrpcServiceClient companyClient)
    {
        _companyClient = companyClient;
    }

    public async Task<IEnumerable<global::Gallerio.Zenrinia.DomainModel.Companies.Company2>> GetCompaniesAsync()
    {
        var reply = await _companyClient.GetCompaniesAsync(new GetCompaniesRequest());
        return reply.Companies.ToEntities();
    }

    public async Task<global::Gallerio.Zenrinia.DomainModel.Companies.Company2> GetCompanyAsync(long id)
    {
        var reply = await _companyClient.GetCompanyAsync(new GetCompanyRequest { Id = id });
        // The return type is not marked nullable, yet a reply without a Company yields null
        // through the ?. operator.
        return reply.Company?.ToEntity();
    }
    
    public async Task<NotificationSettingsDTO> GetCompanyNotificationSettingsAsync(long idCompany)
    {
        var reply = await _companyClient.GetCompanyNotificationSettingsAsync(new GetCompanyNotificationSettingsRequest{IdCompany = idCompany});
        // The settings message of the reply is mapped with ToEntity into the
        // NotificationSettingsDTO type, not into a domain entity.
        return reply.Settings.ToEntity();
    }

    public async Task<CompanySettingsDTO> GetCompanySettingsAsync(long idCompany)
    {
        var reply = await _companyClient.GetCompanySettingsAsync(new GetCompanySettingsRequest{IdCompany = idCompany});
        return reply.CompanySettings.ToEntity();
    }

    public async Task<PrintSettingsDTO> GetPrintSettingsAsync(long idCompany)
    {
        var reply = await _companyClient.GetPrintSettingsAsync(new GetPrintSettingsRequest{IdCompany = idCompany});
        return reply.PrintSettings.ToEntity();
    }

    public async Task<IEnumerable<global::Gallerio.Zenrinia.DomainModel.Companies.Company2>> GetCurrentUserCompaniesAsync()
    {
        // Like the companies group counterpart, this sends an Empty message, so the request names
        // no user.
        var reply = await _companyClient.GetCurrentUserCompaniesAsync(new Empty());
        return reply.Companies.ToEntities();
    }

    public async Task DeleteCompanyAsync(long id)
    {
        await _companyClient.DeleteCompanyAsync(new DeleteCompanyRequest { Id = id });
    }

    public async Task<global::Gallerio.Zenrinia.DomainModel.Companies.Company2?> SaveCompanyAsync(
        global::Gallerio.Zenrinia.DomainModel.Companies.Company2 company)
    {
        // Captured and assigned inside the lambda so the mapped company can leave
        // GrpcClientHelper.Call; it stays null if the lambda never reaches the assignment.
        global::Gallerio.Zenrinia.DomainModel.Companies.Company2 saveResult = null;

        // The request and both conversions are built inside the lambda, so an exception from ToDto
        // or ToEntity is also raised within the wrapper.
        await GrpcClientHelper.Call(async () =>
        {
            var reply =
                await _companyClient.SaveCompanyAsync(new SaveCompanyRequest
                    {
                        Company = company.ToDto()
                    }
                );
            saveResult = reply.Company.ToEntity();
        });

        return saveResult;
    }

    public async Task SaveCompanyNotificationSettingsAsync(long idCompany, NotificationSettingsDTO settings)
    {
        // The company id and the settings travel side by side in one request, and the settings DTO
        // is converted to its wire form with ToDto.
        var request = new SaveCompanyNotificationSettingsRequest{IdCompany = idCompany, Settings = settings.ToDto()};
        await _companyClient.SaveCompanyNotificationSettingsAsync(request);
    }

    public async Task SaveCompanyWithSettingsAsync(
        global::Gallerio.Zenrinia.DomainModel.Companies.Company2 company,
        CompanySettingsDTO companySettings)
    {
        // Company and settings are converted inside the lambda and sent together, so an exception
        // from either ToDto call is also raised within GrpcClientHelper.Call.
        await GrpcClientHelper.Call(async () =>
        {
            await _companyClient.SaveCompanyWithSettingsAsync(
                new SaveCompanyWithSettingsRequest
                {
                    Company = company.ToDto(),
                    CompanySettings = companySettings.ToDto()
                }
            );
        });
    }

    public async Task SavePrintSettingsAsync(long idCompany, PrintSettingsDTO printSettings)
    {
        // As with notification settings, the company id goes next to the converted settings, and
        // the reply is discarded.
        var request = new SavePrintSettingsRequest{IdCompany = idCompany, PrintSettings = printSettings.ToDto()};
        await _companyClient.SavePrintSettingsAsync(request);
    }
}
