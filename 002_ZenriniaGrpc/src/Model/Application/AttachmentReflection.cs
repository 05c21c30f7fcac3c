#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Application {

  /// <summary>Holder for reflection information generated from Protos/Application/Model/attachment.proto</summary>
  public static class AttachmentReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/Application/Model/attachment.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field filled by the static constructor, which the runtime always runs before
      // this getter executes.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first access to any static member, and the runtime lets only one
    /// thread run it; if decoding or building throws here, every later access to Descriptor throws
    /// TypeInitializationException.
    /// </summary>
    static AttachmentReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CilQcm90b3MvQXBwbGljYXRpb24vTW9kZWwvYXR0YWNobWVudC5wcm90bxof",
            "Z29vZ2xlL3Byb3RvYnVmL3RpbWVzdGFtcC5wcm90bxoeZ29vZ2xlL3Byb3Rv",
            "YnVmL3dyYXBwZXJzLnByb3RvGiRQcm90b3MvQXBwbGljYXRpb24vTW9kZWwv",
            "ZW51bXMucHJvdG8iigMKDUF0dGFjaG1lbnREdG8SKwoHY3JlYXRlZBgBIAEo",
            "CzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASEwoLZGVzY3JpcHRpb24Y",
            "AiABKAkSEQoJZXh0ZW5zaW9uGAMgASgJEgoKAmlkGAQgASgDEjkKFGlkQXR0",
            "YWNobWVudENhdGVnb3J5GAUgASgLMhsuZ29vZ2xlLnByb3RvYnVmLkludDY0",
            "VmFsdWUSEQoJaWRDb21wYW55GAYgASgDEgwKBG5hbWUYByABKAkSDAoEcGF0",
            "aBgIIAEoCRIMCgRzaXplGAkgASgDEhYKDnNvdXJjZUZpbGVOYW1lGAogASgJ",
            "EhcKD3N0b3JhZ2VGaWxlTmFtZRgLIAEoCRIQCghzdG9yZUtleRgMIAEoCRIp",
            "Cgp0YXJnZXRUeXBlGA0gASgOMhUuQXR0YWNobWVudFRhcmdldFR5cGUSMgoN",
            "aWRVc2VyQ3JlYXRlZBgOIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQ2NFZh",
            "bHVlQiGqAh5UZW1wb3JhLkdycGMuTW9kZWwuQXBwbGljYXRpb25iBnByb3Rv",
            "Mw=="));
      // Reading EnumsReflection.Descriptor in the dependency array runs that class's static
      // constructor first, so its descriptor already exists when this one is linked to it. The
      // library pairs the fourteen property names with the message's fields by position, so their
      // order must match the field order in the serialized data.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Zenrinia.Grpc.Model.Application.EnumsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.Application.AttachmentDto), global::Zenrinia.Grpc.Model.Application.AttachmentDto.Parser, new[]{ "Created", "Description", "Extension", "Id", "IdAttachmentCategory", "IdCompany", "Name", "Path", "Size", "SourceFileName", "StorageFileName", "StoreKey", "TargetType", "IdUserCreated" }, null, null, null, null)
          }));
    }
    #endregion

  }
}
#endregion Designer generated code
