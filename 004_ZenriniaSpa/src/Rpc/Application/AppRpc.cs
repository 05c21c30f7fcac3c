/*
 * Each method builds one request from its arguments, awaits the matching call on the application
 * client and maps the reply to a plain .NET value or a small result object. Nothing is cached or
 * retried, and no method catches exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Grpc.Services.Application.App;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Spa.Rpc.Application.Data;

namespace Zenrinia.Spa.Rpc.Application
{
    /// <summary>
    /// Thin wrapper over the application gRPC client: countries, server time, passwords, test
    /// e-mail and the server-side encryption of tokens. Call failures propagate as RpcException.
    /// </summary>
    public class AppRpc : IAppRpc
    {
        /// <summary>
        /// The only dependency, injected; every method goes through this client.
        /// </summary>
        private readonly AppGrpcService.AppGrpcServiceClient _appClient;

        public AppRpc(AppGrpcService.AppGrpcServiceClient appClient)
        {
            _appClient = appClient;
        }

        public async Task<IDictionary<string, string>> GetCountriesAsync()
        {
            var response = await _appClient.GetCountriesAsync(new GetCountriesRequest());

            // Each country entry becomes a dictionary pair; ToDictionary throws on a repeated key,
            // and an empty reply gives an empty dictionary.
            return response.Countries.ToDictionary(o => o.Key, o => o.Value);
        }

        public async Task<string> GetEmployeePortalAuthTokenAsync(long idEmployee)
        {
            // Only the employee id is sent; the token comes back as the server produced it.
            var response = await _appClient
                .GetEmployeePortalAuthTokenAsync(new GetEmployeePortalAuthTokenRequest { IdEmployee = idEmployee });

            return response.Token;
        }

        public async Task<string> GetCustomerPageUrlAsync(long idDomain)
        {
            var response = await _appClient
                .GetCustomerPageUrlAsync(new GetCustomerPageUrlRequest { IdDomain = idDomain });

            return response.Url;
        }

        public async Task<DateTime> GetZenriniaTimeAsync()
        {
            var response = await _appClient.GetZenriniaTimeAsync(new GetZenriniaTimeRequest());

            // The server time is converted by AsDateWithTimeNoUtcNotNull; no local clock is
            // consulted.
            return response.ZenriniaTime.AsDateWithTimeNoUtcNotNull();
        }

        public async Task<RenewEmployeePasswordResult> RenewEmployeePasswordAsync(long idDomain, string badge,
            string oldPassword, string newPassword)
        {
            var response = await _appClient
                .RenewEmployeePasswordAsync(new RenewEmployeePasswordRequest
                {
                    IdDomain = idDomain,
                    Badge = badge,
                    OldPassword = oldPassword,
                    NewPassword = newPassword
                });

            // The outcome is two flags copied from the reply: a refused change is reported here
            // rather than thrown, so callers must check Success and AuthenticationFailed.
            return new RenewEmployeePasswordResult
            {
                Success = response.Success,
                AuthenticationFailed = response.AuthenticationFailed
            };
        }

        public async Task<RenewUserPasswordResult> RenewUserPasswordAsync(string username, string oldPassword, string newPassword)
        {
            var response = await _appClient
                .RenewUserPasswordAsync(new RenewUserPasswordRequest
                {
                    Username = username,
                    OldPassword = oldPassword,
                    NewPassword = newPassword
                });

            // Same mapping as for employees, with the user identified by username instead of
            // domain and badge.
            return new RenewUserPasswordResult
            {
                Success = response.Success,
                AuthenticationFailed = response.AuthenticationFailed
            };
        }

        public async Task SendTestEmailAsync(long idCompany, IEnumerable<string> recipients)
        {
            var request = new SendTestEmailRequest { IdCompany = idCompany };
            // Recipients are enumerated once into the request's repeated field before the call; an
            // empty sequence sends a request with no recipients.
            request.Recipients.AddRange(recipients);

            // The reply content is ignored; completion is the only result.
            await _appClient.SendTestEmailAsync(request);
        }

        public async Task<string> ServerEncryptAsync(string clearTextToken)
        {
            var response = await _appClient
                .ServerEncryptAsync(new ServerEncryptRequest { ClearText = clearTextToken });

            // Returns what the server encrypted; this class does no cryptography itself.
            return response.Encrypted;
        }

        public async Task<string> ServerDecryptAsync(string encryptedToken)
        {
            var response = await _appClient
                .ServerDecryptAsync(new ServerDecryptRequest { Encrypted = encryptedToken });

            // Inverse of ServerEncryptAsync: the encrypted text goes to the server and its clear
            // text comes back.
            return response.ClearText;
        }
    }
}
