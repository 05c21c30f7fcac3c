#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile {
  public static partial class PlanningRotationProfileGrpcService
  {
    static readonly string __ServiceName = "PlanningRotationProfileGrpcService";

#pragma warning disable 0414
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }
#pragma warning restore 0414

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileRequest> __Marshaller_GetPlanningRotationProfileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileResponse> __Marshaller_GetPlanningRotationProfileResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesRequest> __Marshaller_GetPlanningRotationProfilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesResponse> __Marshaller_GetPlanningRotationProfilesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsRequest> __Marshaller_GetPlanningRotationPeriodsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsResponse> __Marshaller_GetPlanningRotationPeriodsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsRequest> __Marshaller_GetPlanningRotationBindingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsResponse> __Marshaller_GetPlanningRotationBindingsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.DeletePlanningRotationProfileRequest> __Marshaller_DeletePlanningRotationProfileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.DeletePlanningRotationProfileRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Google.Protobuf.WellKnownTypes.Empty> __Marshaller_google_protobuf_Empty = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Google.Protobuf.WellKnownTypes.Empty.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileRequest> __Marshaller_SavePlanningRotationProfileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileResponse> __Marshaller_SavePlanningRotationProfileResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodRequest> __Marshaller_SavePlanningRotationPeriodRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodResponse> __Marshaller_SavePlanningRotationPeriodResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodResponse.Parser));

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileResponse> __Method_GetPlanningRotationProfile = new grpc::Method<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPlanningRotationProfile",
        __Marshaller_GetPlanningRotationProfileRequest,
        __Marshaller_GetPlanningRotationProfileResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesResponse> __Method_GetPlanningRotationProfiles = new grpc::Method<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPlanningRotationProfiles",
        __Marshaller_GetPlanningRotationProfilesRequest,
        __Marshaller_GetPlanningRotationProfilesResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsResponse> __Method_GetPlanningRotationPeriods = new grpc::Method<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPlanningRotationPeriods",
        __Marshaller_GetPlanningRotationPeriodsRequest,
        __Marshaller_GetPlanningRotationPeriodsResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsResponse> __Method_GetPlanningRotationBindings = new grpc::Method<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPlanningRotationBindings",
        __Marshaller_GetPlanningRotationBindingsRequest,
        __Marshaller_GetPlanningRotationBindingsResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.DeletePlanningRotationProfileRequest, global::Google.Protobuf.WellKnownTypes.Empty> __Method_DeletePlanningRotationProfile = new grpc::Method<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.DeletePlanningRotationProfileRequest, global::Google.Protobuf.WellKnownTypes.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeletePlanningRotationProfile",
        __Marshaller_DeletePlanningRotationProfileRequest,
        __Marshaller_google_protobuf_Empty);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileResponse> __Method_SavePlanningRotationProfile = new grpc::Method<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SavePlanningRotationProfile",
        __Marshaller_SavePlanningRotationProfileRequest,
        __Marshaller_SavePlanningRotationProfileResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodResponse> __Method_SavePlanningRotationPeriod = new grpc::Method<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SavePlanningRotationPeriod",
        __Marshaller_SavePlanningRotationPeriodRequest,
        __Marshaller_SavePlanningRotationPeriodResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.PlanningRotationProfileReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of PlanningRotationProfileGrpcService</summary>
    [grpc::BindServiceMethod(typeof(PlanningRotationProfileGrpcService), "BindService")]
    public abstract partial class PlanningRotationProfileGrpcServiceBase
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileResponse> GetPlanningRotationProfile(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesResponse> GetPlanningRotationProfiles(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsResponse> GetPlanningRotationPeriods(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsResponse> GetPlanningRotationBindings(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Google.Protobuf.WellKnownTypes.Empty> DeletePlanningRotationProfile(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.DeletePlanningRotationProfileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileResponse> SavePlanningRotationProfile(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodResponse> SavePlanningRotationPeriod(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for PlanningRotationProfileGrpcService</summary>
    public partial class PlanningRotationProfileGrpcServiceClient : grpc::ClientBase<PlanningRotationProfileGrpcServiceClient>
    {
      /// <summary>Creates a new client for PlanningRotationProfileGrpcService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public PlanningRotationProfileGrpcServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for PlanningRotationProfileGrpcService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public PlanningRotationProfileGrpcServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected PlanningRotationProfileGrpcServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected PlanningRotationProfileGrpcServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileResponse GetPlanningRotationProfile(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPlanningRotationProfile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileResponse GetPlanningRotationProfile(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPlanningRotationProfile, null, options, request);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileResponse> GetPlanningRotationProfileAsync(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPlanningRotationProfileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileResponse> GetPlanningRotationProfileAsync(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPlanningRotationProfile, null, options, request);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesResponse GetPlanningRotationProfiles(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPlanningRotationProfiles(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesResponse GetPlanningRotationProfiles(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPlanningRotationProfiles, null, options, request);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesResponse> GetPlanningRotationProfilesAsync(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPlanningRotationProfilesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesResponse> GetPlanningRotationProfilesAsync(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPlanningRotationProfiles, null, options, request);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsResponse GetPlanningRotationPeriods(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPlanningRotationPeriods(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsResponse GetPlanningRotationPeriods(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPlanningRotationPeriods, null, options, request);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsResponse> GetPlanningRotationPeriodsAsync(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPlanningRotationPeriodsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsResponse> GetPlanningRotationPeriodsAsync(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPlanningRotationPeriods, null, options, request);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsResponse GetPlanningRotationBindings(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPlanningRotationBindings(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsResponse GetPlanningRotationBindings(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPlanningRotationBindings, null, options, request);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsResponse> GetPlanningRotationBindingsAsync(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPlanningRotationBindingsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsResponse> GetPlanningRotationBindingsAsync(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPlanningRotationBindings, null, options, request);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Google.Protobuf.WellKnownTypes.Empty DeletePlanningRotationProfile(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.DeletePlanningRotationProfileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeletePlanningRotationProfile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Google.Protobuf.WellKnownTypes.Empty DeletePlanningRotationProfile(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.DeletePlanningRotationProfileRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DeletePlanningRotationProfile, null, options, request);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> DeletePlanningRotationProfileAsync(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.DeletePlanningRotationProfileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeletePlanningRotationProfileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> DeletePlanningRotationProfileAsync(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.DeletePlanningRotationProfileRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DeletePlanningRotationProfile, null, options, request);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileResponse SavePlanningRotationProfile(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SavePlanningRotationProfile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileResponse SavePlanningRotationProfile(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SavePlanningRotationProfile, null, options, request);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileResponse> SavePlanningRotationProfileAsync(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SavePlanningRotationProfileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileResponse> SavePlanningRotationProfileAsync(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SavePlanningRotationProfile, null, options, request);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodResponse SavePlanningRotationPeriod(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SavePlanningRotationPeriod(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodResponse SavePlanningRotationPeriod(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SavePlanningRotationPeriod, null, options, request);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodResponse> SavePlanningRotationPeriodAsync(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SavePlanningRotationPeriodAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodResponse> SavePlanningRotationPeriodAsync(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SavePlanningRotationPeriod, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected override PlanningRotationProfileGrpcServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new PlanningRotationProfileGrpcServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(PlanningRotationProfileGrpcServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetPlanningRotationProfile, serviceImpl.GetPlanningRotationProfile)
          .AddMethod(__Method_GetPlanningRotationProfiles, serviceImpl.GetPlanningRotationProfiles)
          .AddMethod(__Method_GetPlanningRotationPeriods, serviceImpl.GetPlanningRotationPeriods)
          .AddMethod(__Method_GetPlanningRotationBindings, serviceImpl.GetPlanningRotationBindings)
          .AddMethod(__Method_DeletePlanningRotationProfile, serviceImpl.DeletePlanningRotationProfile)
          .AddMethod(__Method_SavePlanningRotationProfile, serviceImpl.SavePlanningRotationProfile)
          .AddMethod(__Method_SavePlanningRotationPeriod, serviceImpl.SavePlanningRotationPeriod).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, PlanningRotationProfileGrpcServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_GetPlanningRotationProfile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfileResponse>(serviceImpl.GetPlanningRotationProfile));
      serviceBinder.AddMethod(__Method_GetPlanningRotationProfiles, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationProfilesResponse>(serviceImpl.GetPlanningRotationProfiles));
      serviceBinder.AddMethod(__Method_GetPlanningRotationPeriods, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationPeriodsResponse>(serviceImpl.GetPlanningRotationPeriods));
      serviceBinder.AddMethod(__Method_GetPlanningRotationBindings, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.GetPlanningRotationBindingsResponse>(serviceImpl.GetPlanningRotationBindings));
      serviceBinder.AddMethod(__Method_DeletePlanningRotationProfile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.DeletePlanningRotationProfileRequest, global::Google.Protobuf.WellKnownTypes.Empty>(serviceImpl.DeletePlanningRotationProfile));
      serviceBinder.AddMethod(__Method_SavePlanningRotationProfile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationProfileResponse>(serviceImpl.SavePlanningRotationProfile));
      serviceBinder.AddMethod(__Method_SavePlanningRotationPeriod, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodRequest, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.SavePlanningRotationPeriodResponse>(serviceImpl.SavePlanningRotationPeriod));
    }

  }
}
#endregion
