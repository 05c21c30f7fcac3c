/*
 * Builds and caches the protobuf reflection descriptor for the expense entry message so the
 * runtime can serialize and inspect ExpenseEntryInfoDto. The static constructor decodes embedded
 * descriptor bytes and links them to the descriptors of the files they import. It also binds the
 * message to its CLR type, parser and property names. Callers only read Descriptor, which is set
 * before any access.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Jobs {

  /// <summary>Holder for reflection information generated from Protos/Jobs/Model/expense_entry_info.proto</summary>
  public static partial class ExpenseEntryInfoReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/Jobs/Model/expense_entry_info.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the cached value; no work happens here.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once in the static constructor and not written anywhere else.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once, before the first use of any static member. If decoding or
    /// building fails, later accesses to the type throw TypeInitializationException.
    /// </summary>
    static ExpenseEntryInfoReflection() {
      // The chunks are concatenated, then base64-decoded into the serialized descriptor of the
      // proto file.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CipQcm90b3MvSm9icy9Nb2RlbC9leHBlbnNlX2VudHJ5X2luZm8ucHJvdG8a",
            "H2dvb2dsZS9wcm90b2J1Zi90aW1lc3RhbXAucHJvdG8aHmdvb2dsZS9wcm90",
            "b2J1Zi93cmFwcGVycy5wcm90bxohUHJvdG9zL1N1cHBvcnQvY3VzdG9tX3R5",
            "cGVzLnByb3RvGh1Qcm90b3MvSm9icy9Nb2RlbC9lbnVtcy5wcm90byLmBAoT",
            "RXhwZW5zZUVudHJ5SW5mb0R0bxIKCgJpZBgBIAEoAxIMCgR5ZWFyGAIgASgF",
            "Eg0KBW1vbnRoGAMgASgFEi0KCWVudHJ5RGF0ZRgEIAEoCzIaLmdvb2dsZS5w",
            "cm90b2J1Zi5UaW1lc3RhbXASEgoKaWRFbXBsb3llZRgFIAEoAxINCgVpZEpv",
            "YhgGIAEoAxIXCg9pZEV4cGVuc2VDYXVzYWwYByABKAMSKgoIcXVhbnRpdHkY",
            "CCABKAsyGC5jdXN0b21UeXBlcy5HcnBjRGVjaW1hbBIoCgZhbW91bnQYCSAB",
            "KAsyGC5jdXN0b21UeXBlcy5HcnBjRGVjaW1hbBITCgtkZXNjcmlwdGlvbhgK",
            "IAEoCRISCgppZEN1c3RvbWVyGAsgASgDEiwKDWFwcHJvdmFsU3RhdGUYDCAB",
            "KA4yFS5FeHBlbnNlQXBwcm92YWxTdGF0ZRI0ChBhcHByb3ZhbERhdGVUaW1l",
            "GA0gASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIrCgdjcmVhdGVk",
            "GA4gASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIrCgd1cGRhdGVk",
            "GA8gASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIyCg1pZFVzZXJD",
            "cmVhdGVkGBAgASgLMhsuZ29vZ2xlLnByb3RvYnVmLkludDY0VmFsdWUSMgoN",
            "aWRVc2VyVXBkYXRlZBgRIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQ2NFZh",
            "bHVlEhYKDmhhc0F0dGFjaG1lbnRzGBIgASgIQhqqAhdUZW1wb3JhLkdycGMu",
            "TW9kZWwuSm9ic2IGcHJvdG8z"));
      // Passing the imported descriptors lets fields typed in those files resolve. The 18 property
      // names map, in field order, onto ExpenseEntryInfoDto properties, so they must stay in sync
      // with the message. The trailing nulls declare no oneofs, nested enums, extensions or nested
      // messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Zenrinia.Grpc.CustomTypes.CustomTypesReflection.Descriptor, global::Zenrinia.Grpc.Model.Jobs.EnumsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.Jobs.ExpenseEntryInfoDto), global::Zenrinia.Grpc.Model.Jobs.ExpenseEntryInfoDto.Parser, new[]{ "Id", "Year", "Month", "EntryDate", "IdEmployee", "IdJob", "IdExpenseCausal", "Quantity", "Amount", "Description", "IdCustomer", "ApprovalState", "ApprovalDateTime", "Created", "Updated", "IdUserCreated", "IdUserUpdated", "HasAttachments" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
