/*
 * Builds, once, the protobuf file descriptor for the user notification recipient schema and
 * exposes it through Descriptor. The static constructor decodes the embedded Base64 schema bytes.
 * It links them to the Timestamp well-known type descriptor and binds the schema's single message
 * to UserNotificationRecipientDto, its Parser and six property names.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Application {

  /// <summary>Holder for reflection information generated from Protos/Application/Model/user_notification_recipient.proto</summary>
  public static partial class UserNotificationRecipientReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/Application/Model/user_notification_recipient.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only by the static constructor, which the runtime runs before the first read of
    /// Descriptor, so the getter does not see it unset.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static UserNotificationRecipientReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjpQcm90b3MvQXBwbGljYXRpb24vTW9kZWwvdXNlcl9ub3RpZmljYXRpb25f",
            "cmVjaXBpZW50LnByb3RvGh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnBy",
            "b3RvIsIBChxVc2VyTm90aWZpY2F0aW9uUmVjaXBpZW50RHRvEgoKAmlkGAEg",
            "ASgDEhAKCGlkRG9tYWluGAIgASgDEg4KBmlkVXNlchgDIAEoAxIaChJpZFVz",
            "ZXJOb3RpZmljYXRpb24YBCABKAMSKQoFc2hvd24YBSABKAsyGi5nb29nbGUu",
            "cHJvdG9idWYuVGltZXN0YW1wEi0KCWRpc2NhcmRlZBgGIAEoCzIaLmdvb2ds",
            "ZS5wcm90b2J1Zi5UaW1lc3RhbXBCIaoCHlRlbXBvcmEuR3JwYy5Nb2RlbC5B",
            "cHBsaWNhdGlvbmIGcHJvdG8z"));
      // The Timestamp descriptor is passed as a dependency so references to it inside the embedded
      // schema can be resolved. The name array is matched by position to the message's fields, so
      // Id through Discarded must keep the schema's field order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.Application.UserNotificationRecipientDto), global::Zenrinia.Grpc.Model.Application.UserNotificationRecipientDto.Parser, new[]{ "Id", "IdDomain", "IdUser", "IdUserNotification", "Shown", "Discarded" }, null, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  #endregion
}

#endregion Designer generated code
