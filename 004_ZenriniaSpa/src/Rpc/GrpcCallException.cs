/*
 * Wraps a gRPC RpcException in an application exception, keeping the original both as the inner
 * exception and as a property.
 */
using Grpc.Core;

namespace Zenrinia.Spa.Rpc;

public class GrpcCallException : Exception
{
    public GrpcCallException(RpcException rpcException) : base(
        "The call to a rpc method resulted in an exception.", rpcException)
    {
        RpcException = rpcException;
    }

    public RpcException RpcException { get; init; }
}
