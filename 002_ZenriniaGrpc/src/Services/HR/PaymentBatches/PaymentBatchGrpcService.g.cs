#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Zenrinia.Grpc.Services.HR.PaymentBatches {
  public static class PaymentBatchGrpcService
  {
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      #endif
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    static readonly string __ServiceName = "PaymentBatchGrpcService";

    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesRequest> __Marshaller_GetPaymentBatchesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesRequest.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesResponse> __Marshaller_GetPaymentBatchesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesResponse.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchRequest> __Marshaller_GetPaymentBatchRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchRequest.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchResponse> __Marshaller_GetPaymentBatchResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchResponse.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.HR.PaymentBatches.DeletePaymentBatchRequest> __Marshaller_DeletePaymentBatchRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.HR.PaymentBatches.DeletePaymentBatchRequest.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Google.Protobuf.WellKnownTypes.Empty> __Marshaller_google_protobuf_Empty = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Google.Protobuf.WellKnownTypes.Empty.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlRequest> __Marshaller_ExportPaymentBatchToXmlRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlRequest.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlResponse> __Marshaller_ExportPaymentBatchToXmlResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlResponse.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchRequest> __Marshaller_SavePaymentBatchRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchRequest.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchResponse> __Marshaller_SavePaymentBatchResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchResponse.Parser));

    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesRequest, global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesResponse> __Method_GetPaymentBatches = new grpc::Method<global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesRequest, global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPaymentBatches",
        __Marshaller_GetPaymentBatchesRequest,
        __Marshaller_GetPaymentBatchesResponse);

    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchRequest, global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchResponse> __Method_GetPaymentBatch = new grpc::Method<global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchRequest, global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPaymentBatch",
        __Marshaller_GetPaymentBatchRequest,
        __Marshaller_GetPaymentBatchResponse);

    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Zenrinia.Grpc.Services.HR.PaymentBatches.DeletePaymentBatchRequest, global::Google.Protobuf.WellKnownTypes.Empty> __Method_DeletePaymentBatch = new grpc::Method<global::Zenrinia.Grpc.Services.HR.PaymentBatches.DeletePaymentBatchRequest, global::Google.Protobuf.WellKnownTypes.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeletePaymentBatch",
        __Marshaller_DeletePaymentBatchRequest,
        __Marshaller_google_protobuf_Empty);

    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlRequest, global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlResponse> __Method_ExportPaymentBatchToXml = new grpc::Method<global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlRequest, global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ExportPaymentBatchToXml",
        __Marshaller_ExportPaymentBatchToXmlRequest,
        __Marshaller_ExportPaymentBatchToXmlResponse);

    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchRequest, global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchResponse> __Method_SavePaymentBatch = new grpc::Method<global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchRequest, global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SavePaymentBatch",
        __Marshaller_SavePaymentBatchRequest,
        __Marshaller_SavePaymentBatchResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Zenrinia.Grpc.Services.HR.PaymentBatches.PaymentBatchReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of PaymentBatchGrpcService</summary>
    [grpc::BindServiceMethod(typeof(PaymentBatchGrpcService), "BindService")]
    public abstract class PaymentBatchGrpcServiceBase
    {
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesResponse> GetPaymentBatches(global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchResponse> GetPaymentBatch(global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Google.Protobuf.WellKnownTypes.Empty> DeletePaymentBatch(global::Zenrinia.Grpc.Services.HR.PaymentBatches.DeletePaymentBatchRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlResponse> ExportPaymentBatchToXml(global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchResponse> SavePaymentBatch(global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for PaymentBatchGrpcService</summary>
    public class PaymentBatchGrpcServiceClient : grpc::ClientBase<PaymentBatchGrpcServiceClient>
    {
      /// <summary>Creates a new client for PaymentBatchGrpcService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public PaymentBatchGrpcServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for PaymentBatchGrpcService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public PaymentBatchGrpcServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected PaymentBatchGrpcServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected PaymentBatchGrpcServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesResponse GetPaymentBatches(global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPaymentBatches(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesResponse GetPaymentBatches(global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPaymentBatches, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesResponse> GetPaymentBatchesAsync(global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPaymentBatchesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesResponse> GetPaymentBatchesAsync(global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPaymentBatches, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchResponse GetPaymentBatch(global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPaymentBatch(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchResponse GetPaymentBatch(global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPaymentBatch, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchResponse> GetPaymentBatchAsync(global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPaymentBatchAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchResponse> GetPaymentBatchAsync(global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPaymentBatch, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Google.Protobuf.WellKnownTypes.Empty DeletePaymentBatch(global::Zenrinia.Grpc.Services.HR.PaymentBatches.DeletePaymentBatchRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeletePaymentBatch(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Google.Protobuf.WellKnownTypes.Empty DeletePaymentBatch(global::Zenrinia.Grpc.Services.HR.PaymentBatches.DeletePaymentBatchRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DeletePaymentBatch, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> DeletePaymentBatchAsync(global::Zenrinia.Grpc.Services.HR.PaymentBatches.DeletePaymentBatchRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeletePaymentBatchAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> DeletePaymentBatchAsync(global::Zenrinia.Grpc.Services.HR.PaymentBatches.DeletePaymentBatchRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DeletePaymentBatch, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlResponse ExportPaymentBatchToXml(global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ExportPaymentBatchToXml(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlResponse ExportPaymentBatchToXml(global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ExportPaymentBatchToXml, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlResponse> ExportPaymentBatchToXmlAsync(global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ExportPaymentBatchToXmlAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlResponse> ExportPaymentBatchToXmlAsync(global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ExportPaymentBatchToXml, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchResponse SavePaymentBatch(global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SavePaymentBatch(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchResponse SavePaymentBatch(global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SavePaymentBatch, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchResponse> SavePaymentBatchAsync(global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SavePaymentBatchAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchResponse> SavePaymentBatchAsync(global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SavePaymentBatch, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected override PaymentBatchGrpcServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new PaymentBatchGrpcServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(PaymentBatchGrpcServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetPaymentBatches, serviceImpl.GetPaymentBatches)
          .AddMethod(__Method_GetPaymentBatch, serviceImpl.GetPaymentBatch)
          .AddMethod(__Method_DeletePaymentBatch, serviceImpl.DeletePaymentBatch)
          .AddMethod(__Method_ExportPaymentBatchToXml, serviceImpl.ExportPaymentBatchToXml)
          .AddMethod(__Method_SavePaymentBatch, serviceImpl.SavePaymentBatch).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, PaymentBatchGrpcServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_GetPaymentBatches, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesRequest, global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchesResponse>(serviceImpl.GetPaymentBatches));
      serviceBinder.AddMethod(__Method_GetPaymentBatch, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchRequest, global::Zenrinia.Grpc.Services.HR.PaymentBatches.GetPaymentBatchResponse>(serviceImpl.GetPaymentBatch));
      serviceBinder.AddMethod(__Method_DeletePaymentBatch, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.HR.PaymentBatches.DeletePaymentBatchRequest, global::Google.Protobuf.WellKnownTypes.Empty>(serviceImpl.DeletePaymentBatch));
      serviceBinder.AddMethod(__Method_ExportPaymentBatchToXml, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlRequest, global::Zenrinia.Grpc.Services.HR.PaymentBatches.ExportPaymentBatchToXmlResponse>(serviceImpl.ExportPaymentBatchToXml));
      serviceBinder.AddMethod(__Method_SavePaymentBatch, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchRequest, global::Zenrinia.Grpc.Services.HR.PaymentBatches.SavePaymentBatchResponse>(serviceImpl.SavePaymentBatch));
    }

  }
}
#endregion
