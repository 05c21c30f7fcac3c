/*
 * Moves user-to-company assignments between domain entities and gRPC messages: it reads all of
 * them or one, deletes by id, saves one, and saves a user's whole set. Each method builds a
 * request, awaits one call on the injected client and converts with ToEntity, ToEntities, ToDto or
 * ToDtos.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Grpc.Services.Application.UserAssignedCompany;
using Zenrinia.Grpc.Shared.Extensions.Model.Application;

namespace Zenrinia.Spa.Rpc.Application.UserAssignedCompany
{
    public class UserAssignedCompanyRpc : IUserAssignedCompanyRpc
    {
        private readonly UserAssignedCompanyGrpcService.UserAssignedCompanyGrpcServiceClient _userAssignedCompanyClient;

        public UserAssignedCompanyRpc(UserAssignedCompanyGrpcService.UserAssignedCompanyGrpcServiceClient baseVoiceClient)
        {
            _userAssignedCompanyClient = baseVoiceClient;
        }

        public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Application.UserAssignedCompany2>> GetUserAssignedCompaniesAsync()
        {
            // The request carries no filter fields.
            var request = new GetUserAssignedCompaniesRequest();
            var response = await _userAssignedCompanyClient.GetUserAssignedCompaniesAsync(request);

            return response.UserAssignedCompanies.ToEntities();
        }

        public async Task<Gallerio.Zenrinia.DomainModel.Application.UserAssignedCompany2> GetUserAssignedCompanyAsync(long id)
        {
            var request = new GetUserAssignedCompanyRequest
            {
                Id = id
            };
            var response = await _userAssignedCompanyClient.GetUserAssignedCompanyAsync(request);
            // The null-conditional makes this return null instead of throwing when the reply
            // carries no assignment.
            return response.UserAssignedCompany?.ToEntity();
        }

        public async Task DeleteUserAssignedCompanyAsync(long id)
        {
            var request = new DeleteUserAssignedCompanyRequest()
            {
                Id = id
            };
            await _userAssignedCompanyClient.DeleteUserAssignedCompanyAsync(request);
        }

        public async Task<Gallerio.Zenrinia.DomainModel.Application.UserAssignedCompany2> SaveUserAssignedCompanyAsync(Gallerio.Zenrinia.DomainModel.Application.UserAssignedCompany2 baseVoice)
        {
            var request = new SaveUserAssignedCompanyRequest()
            {
                UserAssignedCompany = baseVoice.ToDto()
            };
            var response = await _userAssignedCompanyClient.SaveUserAssignedCompanyAsync(request);
            // Returns the entity built from the reply, not the object passed in; unlike the single
            // read, no null check is applied here.
            return response.UserAssignedCompany.ToEntity();
        }
        public async Task SaveUserAssignedCompaniesAsync(long idUser, IEnumerable<Gallerio.Zenrinia.DomainModel.Application.UserAssignedCompany2> assignedCompanies)
        {
            var request = new SaveUserAssignedCompaniesRequest()
            {
                IdUser = idUser
            };
            // All assignments are converted with ToDtos and added to the repeated field, then sent
            // with the user id in one call.
            request.UserAssignedCompanies.AddRange(assignedCompanies.ToDtos());
            await _userAssignedCompanyClient.SaveUserAssignedCompaniesAsync(request);
        }
    }
}
