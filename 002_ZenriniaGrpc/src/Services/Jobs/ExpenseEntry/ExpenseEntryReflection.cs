/*
 * Describes the expense entry service's protobuf messages to the protobuf runtime and implements
 * DeleteExpenseEntryRequest, which carries three 64-bit identifiers. The static reflection class
 * builds a single file descriptor from embedded serialized bytes and six dependency descriptors,
 * and each message's Descriptor property looks up its own entry in it. DeleteExpenseEntryRequest
 * writes its fields through InternalWriteTo and reads them back through InternalMergeFrom. Field
 * numbers it does not recognise go into an unknown-field set, so they survive a read-then-write
 * round trip. A zero value counts as unset throughout: it is not written, sized, hashed or merged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Services.Jobs.ExpenseEntry {

  /// <summary>Holder for reflection information generated from the expense entry proto file</summary>
  public static class ExpenseEntryReflection {

    #region Descriptor
    /// <summary>File descriptor for the expense entry proto file</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor runs before the first access to this property, so callers always
      // see the descriptor it built and never an unassigned field.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once, in the static constructor, and never changed afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per application domain, on first use of this class, for example when any message's
    /// Descriptor is read.
    /// </summary>
    static ExpenseEntryReflection() {
      // These bytes are a serialized file descriptor that the protobuf runtime parses. Changing
      // any of the string pieces breaks parsing or gives a descriptor that no longer matches the
      // message classes below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch9Qcm90b3MvSm9icy9leHBlbnNlX2VudHJ5LnByb3RvGhtnb29nbGUvcHJv",
            "dG9idWYvZW1wdHkucHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90aW1lc3RhbXAu",
            "cHJvdG8aHmdvb2dsZS9wcm90b2J1Zi93cmFwcGVycy5wcm90bxodUHJvdG9z",
            "L0pvYnMvTW9kZWwvZW51bXMucHJvdG8aJVByb3Rvcy9Kb2JzL01vZGVsL2V4",
            "cGVuc2VfZW50cnkucHJvdG8aKlByb3Rvcy9Kb2JzL01vZGVsL2V4cGVuc2Vf",
            "ZW50cnlfaW5mby5wcm90byJgChlEZWxldGVFeHBlbnNlRW50cnlSZXF1ZXN0",
            "EhEKCWlkQ29tcGFueRgBIAEoAxIYChBpZENvbXBhbmllc0dyb3VwGAIgASgD",
            "EhYKDmlkRXhwZW5zZUVudHJ5GAMgASgDIqsCChxHZXRFeHBlbnNlRW50cmll",
            "c0luZm9SZXF1ZXN0EhEKCWlkQ29tcGFueRgBIAEoAxIsCghmcm9tRGF0ZRgC",
            "IAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASKgoGdG9EYXRlGAMg",
            "ASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBITCgtpZEVtcGxveWVl",
            "cxgEIAMoAxI1ChBpZEN1c3RvbWVyRmlsdGVyGAUgAygLMhsuZ29vZ2xlLnBy",
            "b3RvYnVmLkludDY0VmFsdWUSHQoVaWRFeHBlbnNlQ2F1c2FsRmlsdGVyGAYg",
            "AygDEjMKFGFwcHJvdmFsU3RhdHVzRmlsdGVyGAcgAygOMhUuRXhwZW5zZUFw",
            "cHJvdmFsU3RhdGUiSgodR2V0RXhwZW5zZUVudHJpZXNJbmZvUmVzcG9uc2US",
            "KQoLZW50cmllc0luZm8YASADKAsyFC5FeHBlbnNlRW50cnlJbmZvRHRvIjAK",
            "FkdldEV4cGVuc2VFbnRyeVJlcXVlc3QSFgoOaWRFeHBlbnNlRW50cnkYASAB",
            "KAMiQQoXR2V0RXhwZW5zZUVudHJ5UmVzcG9uc2USJgoMZXhwZW5zZUVudHJ5",
            "GAEgASgLMhAuRXhwZW5zZUVudHJ5RHRvIp4BCi9HZXRJZEVtcGxveWVlc1dp",
            "dGhFeHBlbnNlRW50cmllc0luUGVyaW9kUmVxdWVzdBIRCglpZENvbXBhbnkY",
            "ASABKAMSLAoIZnJvbURhdGUYAiABKAsyGi5nb29nbGUucHJvdG9idWYuVGlt",
            "ZXN0YW1wEioKBnRvRGF0ZRgDIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1l",
            "c3RhbXAiRwowR2V0SWRFbXBsb3llZXNXaXRoRXhwZW5zZUVudHJpZXNJblBl",
            "cmlvZFJlc3BvbnNlEhMKC2lkRW1wbG95ZWVzGAEgAygDIlAKHUdldE1vbnRo",
            "RXhwZW5zZUVudHJpZXNSZXF1ZXN0EhIKCmlkRW1wbG95ZWUYASABKAMSDQoF",
            "bW9udGgYAiABKAUSDAoEeWVhchgDIAEoBSJsCh5HZXRNb250aEV4cGVuc2VF",
            "bnRyaWVzUmVzcG9uc2USKAoOZXhwZW5zZUVudHJpZXMYASADKAsyEC5FeHBl",
            "bnNlRW50cnlEdG8SIAoYaWRFbnRyaWVzV2l0aEF0dGFjaG1lbnRzGAIgAygD",
            "Im4KF1NhdmVFeHBlbnNlRW50cnlSZXF1ZXN0EhEKCWlkQ29tcGFueRgBIAEo",
            "AxIYChBpZENvbXBhbmllc0dyb3VwGAIgASgDEiYKDGV4cGVuc2VFbnRyeRgD",
            "IAEoCzIQLkV4cGVuc2VFbnRyeUR0byJCChhTYXZlRXhwZW5zZUVudHJ5UmVz",
            "cG9uc2USJgoMZXhwZW5zZUVudHJ5GAEgASgLMhAuRXhwZW5zZUVudHJ5RHRv",
            "IpoBChlTYXZlRXhwZW5zZUVudHJpZXNSZXF1ZXN0EhEKCWlkQ29tcGFueRgB",
            "IAEoAxIYChBpZENvbXBhbmllc0dyb3VwGAIgASgDEi4KFGV4cGVuc2VFbnRy",
            "aWVzVG9TYXZlGAMgAygLMhAuRXhwZW5zZUVudHJ5RHRvEiAKGGlkRXhwZW5z",
            "ZUVudHJpZXNUb0RlbGV0ZRgEIAMoAzKBBQoXRXhwZW5zZUVudHJ5R3JwY1Nl",
            "cnZpY2USRAoPR2V0RXhwZW5zZUVudHJ5EhcuR2V0RXhwZW5zZUVudHJ5UmVx",
            "dWVzdBoYLkdldEV4cGVuc2VFbnRyeVJlc3BvbnNlElYKFUdldEV4cGVuc2VF",
            "bnRyaWVzSW5mbxIdLkdldEV4cGVuc2VFbnRyaWVzSW5mb1JlcXVlc3QaHi5H",
            "ZXRFeHBlbnNlRW50cmllc0luZm9SZXNwb25zZRKPAQooR2V0SWRFbXBsb3ll",
            "ZXNXaXRoRXhwZW5zZUVudHJpZXNJblBlcmlvZBIwLkdldElkRW1wbG95ZWVz",
            "V2l0aEV4cGVuc2VFbnRyaWVzSW5QZXJpb2RSZXF1ZXN0GjEuR2V0SWRFbXBs",
            "b3llZXNXaXRoRXhwZW5zZUVudHJpZXNJblBlcmlvZFJlc3BvbnNlElkKFkdl",
            "dE1vbnRoRXhwZW5zZUVudHJpZXMSHi5HZXRNb250aEV4cGVuc2VFbnRyaWVz",
            "UmVxdWVzdBofLkdldE1vbnRoRXhwZW5zZUVudHJpZXNSZXNwb25zZRJIChJE",
            "ZWxldGVFeHBlbnNlRW50cnkSGi5EZWxldGVFeHBlbnNlRW50cnlSZXF1ZXN0",
            "GhYuZ29vZ2xlLnByb3RvYnVmLkVtcHR5EkgKElNhdmVFeHBlbnNlRW50cmll",
            "cxIaLlNhdmVFeHBlbnNlRW50cmllc1JlcXVlc3QaFi5nb29nbGUucHJvdG9i",
            "dWYuRW1wdHkSRwoQU2F2ZUV4cGVuc2VFbnRyeRIYLlNhdmVFeHBlbnNlRW50",
            "cnlSZXF1ZXN0GhkuU2F2ZUV4cGVuc2VFbnRyeVJlc3BvbnNlQiqqAidUZW1w",
            "b3JhLkdycGMuU2VydmljZXMuSm9icy5FeHBlbnNlRW50cnliBnByb3RvMw=="));
      // The dependency array lists the descriptors that the serialized file imports, and
      // FromGeneratedCode resolves references against them. The outer type info passes null for
      // file-level enums and extensions. It holds one entry per message, twelve in all, in the
      // same order as the descriptor's MessageTypes. Each inner entry pairs a class with its
      // parser and its property names in field order, with null for oneofs, nested enums,
      // extensions and nested types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Zenrinia.Grpc.Model.Jobs.EnumsReflection.Descriptor, global::Zenrinia.Grpc.Model.Jobs.ExpenseEntryReflection.Descriptor, global::Zenrinia.Grpc.Model.Jobs.ExpenseEntryInfoReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.DeleteExpenseEntryRequest), global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.DeleteExpenseEntryRequest.Parser, new[]{ "IdCompany", "IdCompaniesGroup", "IdExpenseEntry" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.GetExpenseEntriesInfoRequest), global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.GetExpenseEntriesInfoRequest.Parser, new[]{ "IdCompany", "FromDate", "ToDate", "IdEmployees", "IdCustomerFilter", "IdExpenseCausalFilter", "ApprovalStatusFilter" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.GetExpenseEntriesInfoResponse), global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.GetExpenseEntriesInfoResponse.Parser, new[]{ "EntriesInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.GetExpenseEntryRequest), global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.GetExpenseEntryRequest.Parser, new[]{ "IdExpenseEntry" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.GetExpenseEntryResponse), global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.GetExpenseEntryResponse.Parser, new[]{ "ExpenseEntry" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.GetIdEmployeesWithExpenseEntriesInPeriodRequest), global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.GetIdEmployeesWithExpenseEntriesInPeriodRequest.Parser, new[]{ "IdCompany", "FromDate", "ToDate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.GetIdEmployeesWithExpenseEntriesInPeriodResponse), global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.GetIdEmployeesWithExpenseEntriesInPeriodResponse.Parser, new[]{ "IdEmployees" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.GetMonthExpenseEntriesRequest), global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.GetMonthExpenseEntriesRequest.Parser, new[]{ "IdEmployee", "Month", "Year" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.GetMonthExpenseEntriesResponse), global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.GetMonthExpenseEntriesResponse.Parser, new[]{ "ExpenseEntries", "IdEntriesWithAttachments" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.SaveExpenseEntryRequest), global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.SaveExpenseEntryRequest.Parser, new[]{ "IdCompany", "IdCompaniesGroup", "ExpenseEntry" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.SaveExpenseEntryResponse), global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.SaveExpenseEntryResponse.Parser, new[]{ "ExpenseEntry" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.SaveExpenseEntriesRequest), global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.SaveExpenseEntriesRequest.Parser, new[]{ "IdCompany", "IdCompaniesGroup", "ExpenseEntriesToSave", "IdExpenseEntriesToDelete" }, null, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class DeleteExpenseEntryRequest : pb::IMessage<DeleteExpenseEntryRequest>, pb::IBufferMessage {
    /// <summary>
    /// The factory builds an empty instance that the parser then fills through MergeFrom. One
    /// parser is shared by all callers.
    /// </summary>
    private static readonly pb::MessageParser<DeleteExpenseEntryRequest> _parser = new pb::MessageParser<DeleteExpenseEntryRequest>(() => new DeleteExpenseEntryRequest());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in. The methods below check for
    /// null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Use this to decode bytes or streams into new DeleteExpenseEntryRequest instances.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<DeleteExpenseEntryRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 works because this message is the first entry in the type-info list built in the
      // static constructor. Reordering either one without the other would pair this class with
      // another message's descriptor.
      get { return global::Zenrinia.Grpc.Services.Jobs.ExpenseEntry.ExpenseEntryReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The explicit interface member lets code that only holds an IMessage reach the same static
      // descriptor.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeleteExpenseEntryRequest() {
      // If no other part of this partial class implements OnConstruction, the call has no effect.
      OnConstruction();
    }

    /// <summary>
    /// A hook that other parts of this partial class can fill in. The parameterless constructor and
    /// the copy constructor both call it.
    /// </summary>
    partial void OnConstruction();

    /// <summary>
    /// The copy constructor chains to this() so that OnConstruction runs for copies too, then
    /// copies each field.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeleteExpenseEntryRequest(DeleteExpenseEntryRequest other) : this() {
      idCompany_ = other.idCompany_;
      idCompaniesGroup_ = other.idCompaniesGroup_;
      idExpenseEntry_ = other.idExpenseEntry_;
      // The unknown fields are cloned rather than shared, so changing the copy's unknown fields
      // leaves the source's set unchanged.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeleteExpenseEntryRequest Clone() {
      // Clone is a thin wrapper over the copy constructor, so every field copied there shows up
      // here.
      return new DeleteExpenseEntryRequest(this);
    }

    /// <summary>Field number for the "idCompany" field.</summary>
    public const int IdCompanyFieldNumber = 1;
    /// <summary>
    /// Backing value for field 1, written on the wire as a varint under tag 8.
    /// </summary>
    private long idCompany_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdCompany {
      get { return idCompany_; }
      set {
        idCompany_ = value;
      }
    }

    /// <summary>Field number for the "idCompaniesGroup" field.</summary>
    public const int IdCompaniesGroupFieldNumber = 2;
    /// <summary>
    /// Backing value for field 2, tag 16.
    /// </summary>
    private long idCompaniesGroup_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdCompaniesGroup {
      get { return idCompaniesGroup_; }
      set {
        idCompaniesGroup_ = value;
      }
    }

    /// <summary>Field number for the "idExpenseEntry" field.</summary>
    public const int IdExpenseEntryFieldNumber = 3;
    /// <summary>
    /// Backing value for field 3, tag 24.
    /// </summary>
    private long idExpenseEntry_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdExpenseEntry {
      get { return idExpenseEntry_; }
      set {
        idExpenseEntry_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The "as" cast turns any object of another type into null, and the typed overload returns
      // false for null.
      return Equals(other as DeleteExpenseEntryRequest);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(DeleteExpenseEntryRequest other) {
      // A null argument is never equal. This check also covers the other-type case passed in from
      // Equals(object).
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same reference is equal without comparing any fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The fields are compared by value in field-number order, and the first difference ends the
      // check.
      if (IdCompany != other.IdCompany) return false;
      if (IdCompaniesGroup != other.IdCompaniesGroup) return false;
      if (IdExpenseEntry != other.IdExpenseEntry) return false;
      // Two messages with the same three fields still differ if their preserved unknown fields
      // differ.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in the hash of each non-zero field. A message with every
      // field at zero and no unknown fields therefore hashes to 1.
      int hash = 1;
      // Skipping zero fields keeps the hash consistent with Equals, because an unset field and an
      // explicit zero are the same value.
      if (IdCompany != 0L) hash ^= IdCompany.GetHashCode();
      if (IdCompaniesGroup != 0L) hash ^= IdCompaniesGroup.GetHashCode();
      if (IdExpenseEntry != 0L) hash ^= IdExpenseEntry.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Returns the message as JSON text. The DebuggerDisplay attribute on the class shows this
      // same string in the debugger.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below through the IBufferMessage
      // interface.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // A field is written only when it is non-zero, which is the proto3 default rule. Readers
      // treat a missing field as 0.
      if (IdCompany != 0L) {
        // Tag 8 is field number 1 shifted left by three bits with wire type 0 (varint), that is (1
        // << 3) | 0. Likewise 16 is field 2 and 24 is field 3.
        output.WriteRawTag(8);
        output.WriteInt64(IdCompany);
      }
      if (IdCompaniesGroup != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(IdCompaniesGroup);
      }
      if (IdExpenseEntry != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(IdExpenseEntry);
      }
      // Unrecognised fields that were read earlier are written back after the known fields, so
      // data from a newer schema is not lost.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // The size must match exactly what InternalWriteTo emits, because callers use it to size
      // buffers and length prefixes.
      int size = 0;
      if (IdCompany != 0L) {
        // Each field costs one tag byte plus its varint length. For example, IdCompany = 300 needs
        // two varint bytes, so it adds 3. A negative value always needs ten varint bytes, so it
        // adds 11.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdCompany);
      }
      if (IdCompaniesGroup != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdCompaniesGroup);
      }
      if (IdExpenseEntry != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdExpenseEntry);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(DeleteExpenseEntryRequest other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-zero values overwrite this message, so merging cannot reset a field to zero. For
      // example, merging {IdCompany = 0, IdExpenseEntry = 7} into {IdCompany = 5} gives IdCompany
      // 5 and IdExpenseEntry 7.
      if (other.IdCompany != 0L) {
        IdCompany = other.IdCompany;
      }
      if (other.IdCompaniesGroup != 0L) {
        IdCompaniesGroup = other.IdCompaniesGroup;
      }
      if (other.IdExpenseEntry != 0L) {
        IdExpenseEntry = other.IdExpenseEntry;
      }
      // The unknown fields of both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage calls back into InternalMergeFrom below through the IBufferMessage
      // interface.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears more
      // than once keeps the last value read.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not listed below, including a known field number sent with the wrong wire
            // type, is kept in the unknown-field set instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Tag 8 is field 1 as a varint. Tags 16 and 24 are fields 2 and 3.
          case 8: {
            IdCompany = input.ReadInt64();
            break;
          }
          case 16: {
            IdCompaniesGroup = input.ReadInt64();
            break;
          }
          case 24: {
            IdExpenseEntry = input.ReadInt64();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
