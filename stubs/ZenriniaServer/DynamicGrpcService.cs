// Stand-in for the Zenrinia back-end server (not part of this code): binds every rpc of the catalogue to the generic
// handler, with the messages passed as raw bytes and parsed through their descriptors.

using Grpc.AspNetCore.Server.Model;
using Grpc.Core;

namespace ZenriniaServer;

/// <summary>The one gRPC service class the server maps; its methods come from <see cref="DynamicServiceMethodProvider"/>.</summary>
public sealed class DynamicGrpcService;

/// <summary>
/// Adds a method for each rpc in the <see cref="ServiceCatalogue"/>. Streams get the handler's checks and no
/// messages.
/// </summary>
public sealed class DynamicServiceMethodProvider(ServiceCatalogue catalogue, RpcHandler handler)
    : IServiceMethodProvider<DynamicGrpcService>
{
    private static readonly Marshaller<byte[]> Bytes = Marshallers.Create(o => o, o => o);

    public void OnServiceMethodDiscovery(ServiceMethodProviderContext<DynamicGrpcService> context)
    {
        foreach (var rpc in catalogue.Methods)
        {
            var method = new Method<byte[], byte[]>(rpc.Type, rpc.ServiceName, rpc.Name, Bytes, Bytes);
            switch (rpc.Type)
            {
                case MethodType.Unary:
                    context.AddUnaryMethod(method, [], (_, request, call) => Task.FromResult(handler.Handle(rpc, request, call)));
                    break;
                case MethodType.ServerStreaming:
                    context.AddServerStreamingMethod(method, [], (_, request, _, call) =>
                    {
                        handler.Handle(rpc, request, call);
                        return Task.CompletedTask;
                    });
                    break;
                case MethodType.ClientStreaming:
                    context.AddClientStreamingMethod(method, [], async (_, requests, call) =>
                    {
                        while (await requests.MoveNext())
                        {
                        }

                        return handler.Handle(rpc, [], call);
                    });
                    break;
                default:
                    context.AddDuplexStreamingMethod(method, [], async (_, requests, _, call) =>
                    {
                        handler.Handle(rpc, [], call);
                        while (await requests.MoveNext())
                        {
                        }
                    });
                    break;
            }
        }
    }
}
