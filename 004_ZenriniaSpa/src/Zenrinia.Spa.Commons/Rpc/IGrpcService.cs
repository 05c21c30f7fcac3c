namespace Zenrinia.Spa.Commons.Rpc;

/// <summary>
/// Marks an Rpc wrapper interface that is served by a gRPC client.
/// </summary>
public interface IGrpcService
{
}
