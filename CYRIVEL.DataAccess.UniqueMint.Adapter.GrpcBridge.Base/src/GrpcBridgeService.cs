#pragma warning disable 0414, 1591, 8981, 0612
#region Designer generated code

using grpc = global::Grpc.Core;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services {
  public static partial class GrpcBridgeService
  {
    static readonly string __ServiceName = global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcBridgeReflection.Descriptor.Services[0].FullName;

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

    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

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

    static readonly grpc::Marshaller<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.InitiateMessage> __Marshaller_CYRIVEL_DataAccess_UniqueMint_Adapter_GrpcBridge_Base_Services_InitiateMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.InitiateMessage.Parser));
    static readonly grpc::Marshaller<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ServerToClient> __Marshaller_CYRIVEL_DataAccess_UniqueMint_Adapter_GrpcBridge_Base_Services_ServerToClient = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ServerToClient.Parser));
    static readonly grpc::Marshaller<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ClientToServer> __Marshaller_CYRIVEL_DataAccess_UniqueMint_Adapter_GrpcBridge_Base_Services_ClientToServer = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ClientToServer.Parser));
    static readonly grpc::Marshaller<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.Empty> __Marshaller_CYRIVEL_DataAccess_UniqueMint_Adapter_GrpcBridge_Base_Services_Empty = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.Empty.Parser));

    static readonly grpc::Method<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.InitiateMessage, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ServerToClient> __Method_InitiateCommunication = new grpc::Method<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.InitiateMessage, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ServerToClient>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "InitiateCommunication",
        __Marshaller_CYRIVEL_DataAccess_UniqueMint_Adapter_GrpcBridge_Base_Services_InitiateMessage,
        __Marshaller_CYRIVEL_DataAccess_UniqueMint_Adapter_GrpcBridge_Base_Services_ServerToClient);

    static readonly grpc::Method<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ClientToServer, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.Empty> __Method_ReportResult = new grpc::Method<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ClientToServer, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.Empty>(
        grpc::MethodType.ClientStreaming,
        __ServiceName,
        "ReportResult",
        __Marshaller_CYRIVEL_DataAccess_UniqueMint_Adapter_GrpcBridge_Base_Services_ClientToServer,
        __Marshaller_CYRIVEL_DataAccess_UniqueMint_Adapter_GrpcBridge_Base_Services_Empty);

    static readonly grpc::Method<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ClientToServer, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.Empty> __Method_ReportResultsStream = new grpc::Method<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ClientToServer, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.Empty>(
        grpc::MethodType.ClientStreaming,
        __ServiceName,
        "ReportResultsStream",
        __Marshaller_CYRIVEL_DataAccess_UniqueMint_Adapter_GrpcBridge_Base_Services_ClientToServer,
        __Marshaller_CYRIVEL_DataAccess_UniqueMint_Adapter_GrpcBridge_Base_Services_Empty);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcBridgeReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of GrpcBridgeService</summary>
    [grpc::BindServiceMethod(typeof(GrpcBridgeService), "BindService")]
    public abstract partial class GrpcBridgeServiceBase
    {
      public virtual global::System.Threading.Tasks.Task InitiateCommunication(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.InitiateMessage request, grpc::IServerStreamWriter<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ServerToClient> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.Empty> ReportResult(grpc::IAsyncStreamReader<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ClientToServer> requestStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.Empty> ReportResultsStream(grpc::IAsyncStreamReader<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ClientToServer> requestStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for GrpcBridgeService</summary>
    public partial class GrpcBridgeServiceClient : grpc::ClientBase<GrpcBridgeServiceClient>
    {
      /// <summary>Creates a new client for GrpcBridgeService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public GrpcBridgeServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for GrpcBridgeService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public GrpcBridgeServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected GrpcBridgeServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected GrpcBridgeServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      public virtual grpc::AsyncServerStreamingCall<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ServerToClient> InitiateCommunication(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.InitiateMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitiateCommunication(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ServerToClient> InitiateCommunication(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.InitiateMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_InitiateCommunication, null, options, request);
      }
      public virtual grpc::AsyncClientStreamingCall<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ClientToServer, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.Empty> ReportResult(grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReportResult(new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncClientStreamingCall<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ClientToServer, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.Empty> ReportResult(grpc::CallOptions options)
      {
        return CallInvoker.AsyncClientStreamingCall(__Method_ReportResult, null, options);
      }
      public virtual grpc::AsyncClientStreamingCall<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ClientToServer, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.Empty> ReportResultsStream(grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReportResultsStream(new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncClientStreamingCall<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ClientToServer, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.Empty> ReportResultsStream(grpc::CallOptions options)
      {
        return CallInvoker.AsyncClientStreamingCall(__Method_ReportResultsStream, null, options);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override GrpcBridgeServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new GrpcBridgeServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(GrpcBridgeServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_InitiateCommunication, serviceImpl.InitiateCommunication)
          .AddMethod(__Method_ReportResult, serviceImpl.ReportResult)
          .AddMethod(__Method_ReportResultsStream, serviceImpl.ReportResultsStream).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, GrpcBridgeServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_InitiateCommunication, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.InitiateMessage, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ServerToClient>(serviceImpl.InitiateCommunication));
      serviceBinder.AddMethod(__Method_ReportResult, serviceImpl == null ? null : new grpc::ClientStreamingServerMethod<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ClientToServer, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.Empty>(serviceImpl.ReportResult));
      serviceBinder.AddMethod(__Method_ReportResultsStream, serviceImpl == null ? null : new grpc::ClientStreamingServerMethod<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ClientToServer, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.Empty>(serviceImpl.ReportResultsStream));
    }

  }
}
#endregion
