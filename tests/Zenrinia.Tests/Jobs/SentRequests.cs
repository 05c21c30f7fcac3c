using System;
using System.Collections.Generic;
using System.Reflection;
using Google.Protobuf;
using Grpc.Core;
using Grpc.Core.Interceptors;
using Microsoft.Extensions.DependencyInjection;

namespace Zenrinia.Tests.Jobs
{
    // The requests a job sends, for the jobs whose answer the back end computes (reports, queued tasks): the gRPC
    // client the app registers, over the same channel, with the requests it sends recorded.
    internal sealed class SentRequests : Interceptor
    {
        public List<IMessage> Requests { get; } = [];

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
