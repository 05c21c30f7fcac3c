/*
 * Builds, once and on first use, the protobuf file descriptor for DataVariationEntryDto, and links
 * it to that type's Parser and its eight property names.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.HR {

  /// <summary>Holder for reflection information generated from Protos/Application/Model/data_variation_entry.proto</summary>
  public static class DataVariationEntryReflection {

    #region Descriptor
    private static pbr::FileDescriptor descriptor;

    public static pbr::FileDescriptor Descriptor {
      get {
        return descriptor;
      }
    }

    /// <summary>
    /// Runs before the first read of Descriptor, so callers always get the finished descriptor. The
    /// joined base64 text is decoded to bytes, the file depends on no other descriptors, and it
    /// declares no top-level enums or extensions.
    /// </summary>
    static DataVariationEntryReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjNQcm90b3MvQXBwbGljYXRpb24vTW9kZWwvZGF0YV92YXJpYXRpb25fZW50",
            "cnkucHJvdG8ivwEKFURhdGFWYXJpYXRpb25FbnRyeUR0bxIKCgJpZBgBIAEo",
            "AxIQCghpZERvbWFpbhgCIAEoAxIXCg9pZERhdGFWYXJpYXRpb24YAyABKAMS",
            "EQoJZmllbGROYW1lGAQgASgJEhAKCG9sZFZhbHVlGAUgASgJEhAKCG5ld1Zh",
            "bHVlGAYgASgJEhsKE29sZFZhbHVlRGVzY3JpcHRpb24YByABKAkSGwoTbmV3",
            "VmFsdWVEZXNjcmlwdGlvbhgIIAEoCUIYqgIVVGVtcG9yYS5HcnBjLk1vZGVs",
            "LkhSYgZwcm90bzM="));
      // The property names are paired with the message's fields by position, so their order from
      // Id to NewValueDescription must match the field order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.HR.DataVariationEntryDto), global::Zenrinia.Grpc.Model.HR.DataVariationEntryDto.Parser, new[]{ "Id", "IdDomain", "IdDataVariation", "FieldName", "OldValue", "NewValue", "OldValueDescription", "NewValueDescription" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
