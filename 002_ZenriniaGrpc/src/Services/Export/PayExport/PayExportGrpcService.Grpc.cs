#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using grpc = global::Grpc.Core;

namespace Zenrinia.Grpc.Services.Export.PayExport {
  public static class PayExportGrpcService {
    static readonly string __ServiceName = "PayExportGrpcService";

    [GeneratedCode("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context) {
      if (message is global::Google.Protobuf.IBufferMessage) {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [GeneratedCode("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T> {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [GeneratedCode("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T> {
      if (__Helper_MessageCache<T>.IsBufferMessage) {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    [GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileRequest> __Marshaller_CreatePayExportFileRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileRequest.Parser));
    [GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileResponse> __Marshaller_CreatePayExportFileResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileResponse.Parser));
    [GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsRequest> __Marshaller_GetPayFileFormatOptionsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsRequest.Parser));
    [GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsResponse> __Marshaller_GetPayFileFormatOptionsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsResponse.Parser));
    [GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<global::Zenrinia.Grpc.Services.Export.PayExport.SavePayFileFormatOptionsRequest> __Marshaller_SavePayFileFormatOptionsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.Export.PayExport.SavePayFileFormatOptionsRequest.Parser));
    [GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<global::Google.Protobuf.WellKnownTypes.Empty> __Marshaller_google_protobuf_Empty = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Google.Protobuf.WellKnownTypes.Empty.Parser));

    [GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileRequest, global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileResponse> __Method_CreatePayExportFile = new Method<global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileRequest, global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileResponse>(
        MethodType.Unary,
        __ServiceName,
        "CreatePayExportFile",
        __Marshaller_CreatePayExportFileRequest,
        __Marshaller_CreatePayExportFileResponse);

    [GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsRequest, global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsResponse> __Method_GetPayFileFormatOptions = new Method<global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsRequest, global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetPayFileFormatOptions",
        __Marshaller_GetPayFileFormatOptionsRequest,
        __Marshaller_GetPayFileFormatOptionsResponse);

    [GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<global::Zenrinia.Grpc.Services.Export.PayExport.SavePayFileFormatOptionsRequest, global::Google.Protobuf.WellKnownTypes.Empty> __Method_SavePayFileFormatOptions = new Method<global::Zenrinia.Grpc.Services.Export.PayExport.SavePayFileFormatOptionsRequest, global::Google.Protobuf.WellKnownTypes.Empty>(
        MethodType.Unary,
        __ServiceName,
        "SavePayFileFormatOptions",
        __Marshaller_SavePayFileFormatOptionsRequest,
        __Marshaller_google_protobuf_Empty);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor {
      get { return global::Zenrinia.Grpc.Services.Export.PayExport.PayExportReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of PayExportGrpcService</summary>
    [grpc::BindServiceMethod(typeof(PayExportGrpcService), "BindService")]
    public abstract class PayExportGrpcServiceBase {
      [GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileResponse> CreatePayExportFile(global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileRequest request, grpc::ServerCallContext context) {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsResponse> GetPayFileFormatOptions(global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsRequest request, grpc::ServerCallContext context) {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Google.Protobuf.WellKnownTypes.Empty> SavePayFileFormatOptions(global::Zenrinia.Grpc.Services.Export.PayExport.SavePayFileFormatOptionsRequest request, grpc::ServerCallContext context) {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for PayExportGrpcService</summary>
    public class PayExportGrpcServiceClient : grpc::ClientBase<PayExportGrpcServiceClient> {
      /// <summary>Creates a new client for PayExportGrpcService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [GeneratedCode("grpc_csharp_plugin", null)]
      public PayExportGrpcServiceClient(grpc::ChannelBase channel) : base(channel) {
      }
      /// <summary>Creates a new client for PayExportGrpcService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [GeneratedCode("grpc_csharp_plugin", null)]
      public PayExportGrpcServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker) {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [GeneratedCode("grpc_csharp_plugin", null)]
      protected PayExportGrpcServiceClient() : base() {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [GeneratedCode("grpc_csharp_plugin", null)]
      protected PayExportGrpcServiceClient(ClientBaseConfiguration configuration) : base(configuration) {
      }

      [GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileResponse CreatePayExportFile(global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileRequest request, grpc::Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken)) {
        return CreatePayExportFile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileResponse CreatePayExportFile(global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileRequest request, grpc::CallOptions options) {
        return CallInvoker.BlockingUnaryCall(__Method_CreatePayExportFile, null, options, request);
      }
      [GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileResponse> CreatePayExportFileAsync(global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileRequest request, grpc::Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken)) {
        return CreatePayExportFileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileResponse> CreatePayExportFileAsync(global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileRequest request, grpc::CallOptions options) {
        return CallInvoker.AsyncUnaryCall(__Method_CreatePayExportFile, null, options, request);
      }
      [GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsResponse GetPayFileFormatOptions(global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsRequest request, grpc::Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken)) {
        return GetPayFileFormatOptions(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsResponse GetPayFileFormatOptions(global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsRequest request, grpc::CallOptions options) {
        return CallInvoker.BlockingUnaryCall(__Method_GetPayFileFormatOptions, null, options, request);
      }
      [GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsResponse> GetPayFileFormatOptionsAsync(global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsRequest request, grpc::Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken)) {
        return GetPayFileFormatOptionsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsResponse> GetPayFileFormatOptionsAsync(global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsRequest request, grpc::CallOptions options) {
        return CallInvoker.AsyncUnaryCall(__Method_GetPayFileFormatOptions, null, options, request);
      }
      [GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Google.Protobuf.WellKnownTypes.Empty SavePayFileFormatOptions(global::Zenrinia.Grpc.Services.Export.PayExport.SavePayFileFormatOptionsRequest request, grpc::Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken)) {
        return SavePayFileFormatOptions(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Google.Protobuf.WellKnownTypes.Empty SavePayFileFormatOptions(global::Zenrinia.Grpc.Services.Export.PayExport.SavePayFileFormatOptionsRequest request, grpc::CallOptions options) {
        return CallInvoker.BlockingUnaryCall(__Method_SavePayFileFormatOptions, null, options, request);
      }
      [GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> SavePayFileFormatOptionsAsync(global::Zenrinia.Grpc.Services.Export.PayExport.SavePayFileFormatOptionsRequest request, grpc::Metadata headers = null, DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken)) {
        return SavePayFileFormatOptionsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> SavePayFileFormatOptionsAsync(global::Zenrinia.Grpc.Services.Export.PayExport.SavePayFileFormatOptionsRequest request, grpc::CallOptions options) {
        return CallInvoker.AsyncUnaryCall(__Method_SavePayFileFormatOptions, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [GeneratedCode("grpc_csharp_plugin", null)]
      protected override PayExportGrpcServiceClient NewInstance(ClientBaseConfiguration configuration) {
        return new PayExportGrpcServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [GeneratedCode("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(PayExportGrpcServiceBase serviceImpl) {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_CreatePayExportFile, serviceImpl.CreatePayExportFile)
          .AddMethod(__Method_GetPayFileFormatOptions, serviceImpl.GetPayFileFormatOptions)
          .AddMethod(__Method_SavePayFileFormatOptions, serviceImpl.SavePayFileFormatOptions).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [GeneratedCode("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, PayExportGrpcServiceBase serviceImpl) {
      serviceBinder.AddMethod(__Method_CreatePayExportFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileRequest, global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileResponse>(serviceImpl.CreatePayExportFile));
      serviceBinder.AddMethod(__Method_GetPayFileFormatOptions, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsRequest, global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsResponse>(serviceImpl.GetPayFileFormatOptions));
      serviceBinder.AddMethod(__Method_SavePayFileFormatOptions, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.Export.PayExport.SavePayFileFormatOptionsRequest, global::Google.Protobuf.WellKnownTypes.Empty>(serviceImpl.SavePayFileFormatOptions));
    }

  }
}
#endregion
