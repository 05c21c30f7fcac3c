using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using Grpc.Core;
using Grpc.Net.Client;
using Grpc.Net.Client.Web;
using Zenrinia.Spa.Services.Application;

namespace Zenrinia.Spa.Helpers;

/// <summary>
/// Creates the gRPC clients of the front end. All clients share one gRPC-Web channel to
/// GrpcBaseAddress + GrpcPath; every call carries the token of the signed-in user, read at the
/// moment the call is sent, as a Bearer authorization header.
/// </summary>
public class GrpcClientFactory
{
    private readonly GrpcChannel _channel;

    public GrpcClientFactory(IAppConfiguration appConfiguration)
    {
        // gRPC-Web runs over HTTP/1.1; in the browser the browser picks the version anyway.
        var httpHandler = new GrpcWebHandler(GrpcWebMode.GrpcWebText, new BearerTokenHandler(new HttpClientHandler()))
        {
            HttpVersion = System.Net.HttpVersion.Version11
        };

        _channel = GrpcChannel.ForAddress(appConfiguration.GrpcBaseAddress + appConfiguration.GrpcPath,
            new GrpcChannelOptions { HttpHandler = httpHandler });
    }

    /// <summary>
    /// Token of the signed-in user, set by sign-in and cleared by sign-out. Null or empty sends no
    /// authorization header.
    /// </summary>
    public static string JwtToken { get; set; }

    public TClient CreateClient<TClient>() where TClient : ClientBase<TClient> =>
        (TClient)Activator.CreateInstance(typeof(TClient), _channel);

    /// <summary>
    /// Adds the current token to each outgoing request.
    /// </summary>
    private class BearerTokenHandler : DelegatingHandler
    {
        public BearerTokenHandler(HttpMessageHandler innerHandler) : base(innerHandler)
        {
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            string token = JwtToken;
            if (!string.IsNullOrEmpty(token))
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

            return base.SendAsync(request, cancellationToken);
        }
    }
}
