using Grpc.Core;
using Zenrinia.Spa.Rpc;

namespace Zenrinia.Spa.Helpers;

/// <summary>
/// Runs a gRPC call and turns an RpcException into a GrpcCallException that keeps it.
/// </summary>
public static class GrpcClientHelper
{
    public static async Task Call(Func<Task> call)
    {
        try
        {
            await call();
        }
        catch (RpcException rpcException)
        {
            throw new GrpcCallException(rpcException);
        }
    }

    public static async Task<TResult> Call<TResult>(Func<Task<TResult>> call)
    {
        try
        {
            return await call();
        }
        catch (RpcException rpcException)
        {
            throw new GrpcCallException(rpcException);
        }
    }
}
