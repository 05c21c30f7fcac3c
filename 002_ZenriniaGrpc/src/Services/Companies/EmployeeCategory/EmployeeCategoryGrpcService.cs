#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Zenrinia.Grpc.Services.Companies.EmployeeCategory {
  public static partial class EmployeeCategoryGrpcService
  {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context) {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
      if (message is global::Google.Protobuf.IBufferMessage) {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      #endif
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T> {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage) {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    static readonly string __ServiceName = "EmployeeCategoryGrpcService";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesRequest> __Marshaller_GetDomainEmployeeCategoriesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesResponse> __Marshaller_GetDomainEmployeeCategoriesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesRequest> __Marshaller_GetEmployeeCategoriesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesResponse> __Marshaller_GetEmployeeCategoriesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryRequest> __Marshaller_GetEmployeeCategoryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryResponse> __Marshaller_GetEmployeeCategoryResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.DeleteEmployeeCategoryRequest> __Marshaller_DeleteEmployeeCategoryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.DeleteEmployeeCategoryRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Google.Protobuf.WellKnownTypes.Empty> __Marshaller_google_protobuf_Empty = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Google.Protobuf.WellKnownTypes.Empty.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryRequest> __Marshaller_SaveEmployeeCategoryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryResponse> __Marshaller_SaveEmployeeCategoryResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryResponse.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesRequest, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesResponse> __Method_GetDomainEmployeeCategories = new grpc::Method<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesRequest, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDomainEmployeeCategories",
        __Marshaller_GetDomainEmployeeCategoriesRequest,
        __Marshaller_GetDomainEmployeeCategoriesResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesRequest, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesResponse> __Method_GetEmployeeCategories = new grpc::Method<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesRequest, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetEmployeeCategories",
        __Marshaller_GetEmployeeCategoriesRequest,
        __Marshaller_GetEmployeeCategoriesResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryRequest, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryResponse> __Method_GetEmployeeCategory = new grpc::Method<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryRequest, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetEmployeeCategory",
        __Marshaller_GetEmployeeCategoryRequest,
        __Marshaller_GetEmployeeCategoryResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.DeleteEmployeeCategoryRequest, global::Google.Protobuf.WellKnownTypes.Empty> __Method_DeleteEmployeeCategory = new grpc::Method<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.DeleteEmployeeCategoryRequest, global::Google.Protobuf.WellKnownTypes.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteEmployeeCategory",
        __Marshaller_DeleteEmployeeCategoryRequest,
        __Marshaller_google_protobuf_Empty);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryRequest, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryResponse> __Method_SaveEmployeeCategory = new grpc::Method<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryRequest, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveEmployeeCategory",
        __Marshaller_SaveEmployeeCategoryRequest,
        __Marshaller_SaveEmployeeCategoryResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.EmployeeCategoryReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of EmployeeCategoryGrpcService</summary>
    [grpc::BindServiceMethod(typeof(EmployeeCategoryGrpcService), "BindService")]
    public abstract partial class EmployeeCategoryGrpcServiceBase
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesResponse> GetDomainEmployeeCategories(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesResponse> GetEmployeeCategories(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryResponse> GetEmployeeCategory(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Google.Protobuf.WellKnownTypes.Empty> DeleteEmployeeCategory(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.DeleteEmployeeCategoryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryResponse> SaveEmployeeCategory(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for EmployeeCategoryGrpcService</summary>
    public partial class EmployeeCategoryGrpcServiceClient : grpc::ClientBase<EmployeeCategoryGrpcServiceClient>
    {
      /// <summary>Creates a new client for EmployeeCategoryGrpcService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public EmployeeCategoryGrpcServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for EmployeeCategoryGrpcService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public EmployeeCategoryGrpcServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected EmployeeCategoryGrpcServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected EmployeeCategoryGrpcServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesResponse GetDomainEmployeeCategories(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDomainEmployeeCategories(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesResponse GetDomainEmployeeCategories(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetDomainEmployeeCategories, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesResponse> GetDomainEmployeeCategoriesAsync(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDomainEmployeeCategoriesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesResponse> GetDomainEmployeeCategoriesAsync(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetDomainEmployeeCategories, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesResponse GetEmployeeCategories(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEmployeeCategories(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesResponse GetEmployeeCategories(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetEmployeeCategories, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesResponse> GetEmployeeCategoriesAsync(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEmployeeCategoriesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesResponse> GetEmployeeCategoriesAsync(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetEmployeeCategories, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryResponse GetEmployeeCategory(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEmployeeCategory(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryResponse GetEmployeeCategory(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetEmployeeCategory, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryResponse> GetEmployeeCategoryAsync(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEmployeeCategoryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryResponse> GetEmployeeCategoryAsync(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetEmployeeCategory, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Google.Protobuf.WellKnownTypes.Empty DeleteEmployeeCategory(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.DeleteEmployeeCategoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteEmployeeCategory(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Google.Protobuf.WellKnownTypes.Empty DeleteEmployeeCategory(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.DeleteEmployeeCategoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DeleteEmployeeCategory, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> DeleteEmployeeCategoryAsync(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.DeleteEmployeeCategoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteEmployeeCategoryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> DeleteEmployeeCategoryAsync(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.DeleteEmployeeCategoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DeleteEmployeeCategory, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryResponse SaveEmployeeCategory(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveEmployeeCategory(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryResponse SaveEmployeeCategory(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SaveEmployeeCategory, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryResponse> SaveEmployeeCategoryAsync(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveEmployeeCategoryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryResponse> SaveEmployeeCategoryAsync(global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SaveEmployeeCategory, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override EmployeeCategoryGrpcServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new EmployeeCategoryGrpcServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(EmployeeCategoryGrpcServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetDomainEmployeeCategories, serviceImpl.GetDomainEmployeeCategories)
          .AddMethod(__Method_GetEmployeeCategories, serviceImpl.GetEmployeeCategories)
          .AddMethod(__Method_GetEmployeeCategory, serviceImpl.GetEmployeeCategory)
          .AddMethod(__Method_DeleteEmployeeCategory, serviceImpl.DeleteEmployeeCategory)
          .AddMethod(__Method_SaveEmployeeCategory, serviceImpl.SaveEmployeeCategory).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, EmployeeCategoryGrpcServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_GetDomainEmployeeCategories, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesRequest, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetDomainEmployeeCategoriesResponse>(serviceImpl.GetDomainEmployeeCategories));
      serviceBinder.AddMethod(__Method_GetEmployeeCategories, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesRequest, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoriesResponse>(serviceImpl.GetEmployeeCategories));
      serviceBinder.AddMethod(__Method_GetEmployeeCategory, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryRequest, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.GetEmployeeCategoryResponse>(serviceImpl.GetEmployeeCategory));
      serviceBinder.AddMethod(__Method_DeleteEmployeeCategory, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.DeleteEmployeeCategoryRequest, global::Google.Protobuf.WellKnownTypes.Empty>(serviceImpl.DeleteEmployeeCategory));
      serviceBinder.AddMethod(__Method_SaveEmployeeCategory, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryRequest, global::Zenrinia.Grpc.Services.Companies.EmployeeCategory.SaveEmployeeCategoryResponse>(serviceImpl.SaveEmployeeCategory));
    }

  }
}
#endregion
