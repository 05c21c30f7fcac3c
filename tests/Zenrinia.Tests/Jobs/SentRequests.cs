using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Google.Protobuf;
using Grpc.Core;
using Grpc.Core.Interceptors;
using Microsoft.Extensions.DependencyInjection;

namespace Zenrinia.Tests.Jobs
{
    // For a job whose result the back end computes (reports, queued tasks): the app's own gRPC client of a service,
    // over the same channel, keeping each request as it is sent, so that a test can show the request carries the
    // user's input.
    internal sealed class SentRequests : Interceptor
    {
        public List<IMessage> Requests { get; } = [];

        public TRequest Last<TRequest>() => Requests.OfType<TRequest>().Last();

        // The registered client of that type over the same channel, through this recorder.
        public TClient Client<TClient>(IServiceProvider services) where TClient : ClientBase<TClient>
        {
            var invoker = (CallInvoker)typeof(ClientBase).GetProperty("CallInvoker", BindingFlags.NonPublic | BindingFlags.Instance)!
                .GetValue(services.GetRequiredService<TClient>())!;
            return (TClient)Activator.CreateInstance(typeof(TClient), invoker.Intercept(this))!;
        }

        public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(TRequest request,
            ClientInterceptorContext<TRequest, TResponse> context, AsyncUnaryCallContinuation<TRequest, TResponse> continuation)
        {
            Requests.Add((IMessage)request);
            return continuation(request, context);
        }
    }
}
