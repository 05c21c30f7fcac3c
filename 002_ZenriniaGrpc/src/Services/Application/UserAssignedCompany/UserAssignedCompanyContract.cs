/*
 * Defines four protobuf message types for user-to-company assignment calls: a response carrying
 * one UserAssignedCompanyDto, a delete request carrying a 64-bit id, a bulk save request carrying
 * a user id plus a list of DTOs, and a single save request carrying one DTO. Each class decodes
 * the same way: a static parser creates an empty instance and fills it through InternalMergeFrom.
 * WriteTo goes through InternalWriteTo, which emits the known fields in field-number order and
 * then any preserved unknown fields. CalculateSize must agree byte for byte with what
 * InternalWriteTo emits, because the library relies on it for length prefixes. A zero id, a null
 * DTO or an empty list is left off the wire, and unrecognised tags are kept in _unknownFields so
 * they survive a round trip and count in equality.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using Grpc.Core;
using proto = global::Google.Protobuf;
using app = Zenrinia.Grpc.Model.Application;

namespace Zenrinia.Grpc.Services.Application.UserAssignedCompany {
  /// <summary>Defines the <see cref="Zenrinia.Grpc.Services.Application.UserAssignedCompany.GetUserAssignedCompanyResponse" /></summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class GetUserAssignedCompanyResponse : proto::IMessage<GetUserAssignedCompanyResponse>, proto::IBufferMessage {

    /// <summary>
    /// Holds tag/value pairs read from the wire that match no known field. It stays null until such
    /// a pair arrives. It is written back after the known fields, so unrecognised data survives a
    /// parse-and-serialize round trip.
    /// </summary>
    private proto::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Field 1 of this message. Combined with wire type 2 (length-delimited), it gives the tag byte
    /// 10 that InternalWriteTo and InternalMergeFrom use: (1 &lt;&lt; 3) | 2 = 10.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    public const int UserAssignedCompanyFieldNumber = 1;
    /// <summary>
    /// Backing field for field 1. Null means the field is absent, so it is then left out of the
    /// output, the size and the hash.
    /// </summary>
    private app::UserAssignedCompanyDto userAssignedCompany_;
    /// <summary>
    /// Shared parser whose factory returns a fresh empty instance. Parsing then fills that instance
    /// through InternalMergeFrom, so every parsed message starts from defaults.
    /// </summary>
    private static readonly proto::MessageParser<GetUserAssignedCompanyResponse> _parser = new proto::MessageParser<GetUserAssignedCompanyResponse>(() => new GetUserAssignedCompanyResponse());
    /// <summary>
    /// Entry point for decoding, for example Parser.ParseFrom(bytes). It uses the factory above,
    /// then the merge path below.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static proto::MessageParser<GetUserAssignedCompanyResponse> Parser { get { return _parser; } }

    /// <summary>获取消息的描述符.</summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static proto::Reflection.MessageDescriptor Descriptor {
      // Selects this message's descriptor by position. Index 3 is the fourth message type in the
      // file descriptor held by UserAssignedCompanyReflection, so the index is tied to that order.
      get { return global::Zenrinia.Grpc.Services.Application.UserAssignedCompany.UserAssignedCompanyReflection.Descriptor.MessageTypes[3]; }
    }

    /// <summary>
    /// Explicit interface implementation, so code that reaches the message through IMessage gets
    /// the same static descriptor.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    proto::Reflection.MessageDescriptor proto::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves both the DTO and the unknown fields null. That is the all-default message, which
    /// serializes to zero bytes.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetUserAssignedCompanyResponse() {
    }

    /// <summary>
    /// Deep copy: the source DTO is cloned rather than shared, so later edits to the copy's DTO do
    /// not reach the source. A null DTO stays null.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetUserAssignedCompanyResponse(GetUserAssignedCompanyResponse other) : this() {
      UserAssignedCompany = other.userAssignedCompany_ != null ? other.UserAssignedCompany.Clone() : null;
      // Unknown fields are cloned as well, so unrecognised data carries over to the copy without
      // being shared.
      _unknownFields = proto::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Delegates to the copy constructor, so the clone is independent of this instance, including
    /// its unknown fields.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetUserAssignedCompanyResponse Clone() {
      return new GetUserAssignedCompanyResponse(this);
    }

    /// <summary>获取或设置的属性用户分配公司字段的值.</summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public app::UserAssignedCompanyDto UserAssignedCompany {
      get { return userAssignedCompany_; }
      // Accepts null, which clears the field. The reference is stored as given, so the caller and
      // this message hold the same DTO afterwards.
      set {
        userAssignedCompany_ = value;
      }
    }

    /// <summary>
    /// Funnels any object into the typed overload. A value of another type, or null, becomes null,
    /// and the typed Equals returns false for it.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetUserAssignedCompanyResponse);
    }

    /// <summary>
    /// Value equality. The same instance short-circuits to true. The DTOs are then compared with
    /// object.Equals, where two nulls count as equal and one null does not. Last come the unknown
    /// fields, so messages that differ only in unrecognised data are not equal.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetUserAssignedCompanyResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(UserAssignedCompany, other.UserAssignedCompany)) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each present part. The null checks mirror Equals so that equal
      // messages hash alike. An all-default message hashes to 1.
      int hash = 1;
      if (userAssignedCompany_ != null) hash ^= UserAssignedCompany.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON for diagnostics. The DebuggerDisplay attribute on the class
      // shows this string in the debugger.
      return proto::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(proto::CodedOutputStream output) {
      // Routes through the buffer-based writer, which reaches InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void proto::IBufferMessage.InternalWriteTo(ref proto::WriteContext output) {
      // Tag 10 is field 1 with the length-delimited wire type. WriteMessage then writes the DTO's
      // length prefix and its bytes, so a DTO that is present but empty still costs two bytes: the
      // tag and a zero length.
      if (userAssignedCompany_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(UserAssignedCompany);
      }
      // Unknown fields are written last, after every known field.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must match InternalWriteTo exactly. The leading 1 is the one-byte tag 10, and
      // ComputeMessageSize adds the varint length prefix to the DTO's own size. Example: a 5-byte
      // DTO gives 1 + (1 + 5) = 7.
      int size = 0;
      if (userAssignedCompany_ != null) {
        size += 1 + proto::CodedOutputStream.ComputeMessageSize(UserAssignedCompany);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetUserAssignedCompanyResponse other) {
      // A null source is ignored rather than rejected, leaving this message unchanged.
      if (other == null) {
        return;
      }
      // Merges into the existing DTO instead of replacing it, so fields set here but absent in
      // other survive. An empty DTO is created first when this side has none.
      if (other.userAssignedCompany_ != null) {
        if (userAssignedCompany_ == null) {
          UserAssignedCompany = new app::UserAssignedCompanyDto();
        }
        UserAssignedCompany.MergeFrom(other.UserAssignedCompany);
      }
      // UnknownFieldSet.MergeFrom returns the combined set, which may be a different object, so
      // the result has to be assigned back.
      _unknownFields = proto::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(proto::CodedInputStream input) {
      // Reads from a CodedInputStream through the buffer-based reader, which ends in
      // InternalMergeFrom. Existing values are merged into, not cleared first.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void proto::IBufferMessage.InternalMergeFrom(ref proto::ParseContext input) {
      // Reads tags until ReadTag returns 0, which marks the end of the input or of the current
      // length limit.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Any tag not handled below is kept in the unknown set rather than dropped. That
          // includes field 1 sent with a different wire type, for example tag 8.
          default:
            _unknownFields = proto::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Repeated occurrences of field 1 reuse the same DTO, so their contents merge, as
          // protobuf specifies for singular message fields.
          case 10: {
            if (userAssignedCompany_ == null) {
              UserAssignedCompany = new app::UserAssignedCompanyDto();
            }
            input.ReadMessage(UserAssignedCompany);
            break;
          }
        }
      }
    }

  }
}

namespace Zenrinia.Grpc.Services.Application.UserAssignedCompany {
  /// <summary>Defines the <see cref="Zenrinia.Grpc.Services.Application.UserAssignedCompany.DeleteUserAssignedCompanyRequest" /></summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class DeleteUserAssignedCompanyRequest : proto::IMessage<DeleteUserAssignedCompanyRequest>, proto::IBufferMessage {

    /// <summary>Gets or sets the unknown fields associated with this instance.</summary>
    private proto::UnknownFieldSet _unknownFields;
    /// <summary>Field Number for the "id" field.</summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Backing field for field 1. Zero is the default and counts as absent in writing, sizing,
    /// hashing and MergeFrom.
    /// </summary>
    private long id_;
    /// <summary>
    /// Parser whose factory yields an empty request with Id 0.
    /// </summary>
    private static readonly proto::MessageParser<DeleteUserAssignedCompanyRequest> _parser = new proto::MessageParser<DeleteUserAssignedCompanyRequest>(() => new DeleteUserAssignedCompanyRequest());
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static proto::MessageParser<DeleteUserAssignedCompanyRequest> Parser { get { return _parser; } }

    /// <summary>获取消息的描述符.</summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static proto::Reflection.MessageDescriptor Descriptor {
      // Index 4 selects the fifth message type in UserAssignedCompanyReflection's file descriptor.
      get { return global::Zenrinia.Grpc.Services.Application.UserAssignedCompany.UserAssignedCompanyReflection.Descriptor.MessageTypes[4]; }
    }

    /// <summary>
    /// Lets callers that hold only the IMessage interface reach the same descriptor.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    proto::Reflection.MessageDescriptor proto::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>Initializes a new instance of the <see cref="DeleteUserAssignedCompanyRequest" /> class.</summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeleteUserAssignedCompanyRequest() {
    }

    /// <summary>Initializes a new instance of the <see cref="DeleteUserAssignedCompanyRequest" /> class.</summary>
    /// <param name="other">要复制其值的实例.</param>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeleteUserAssignedCompanyRequest(DeleteUserAssignedCompanyRequest other) : this() {
      // The id is a value copy. Only the unknown fields hold a reference that needs cloning here.
      id_ = other.id_;
      _unknownFields = proto::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>Creates a deep clone of this object.</summary>
    /// <returns>A deep clone of this object.</returns>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeleteUserAssignedCompanyRequest Clone() {
      return new DeleteUserAssignedCompanyRequest(this);
    }

    /// <summary>
    /// No range check is made, so any long is accepted. A negative value encodes as a ten-byte
    /// varint.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DeleteUserAssignedCompanyRequest);
    }

    /// <summary>
    /// Compares the id by value and then the unknown fields, after the null check and the
    /// same-instance shortcut.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(DeleteUserAssignedCompanyRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // An Id of 0 contributes nothing, matching its absence on the wire, so an all-default
      // request hashes to 1.
      int hash = 1;
      if (Id != 0L) hash ^= Id.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return proto::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(proto::CodedOutputStream output) {
      // Buffer-based write path. It ends in InternalWriteTo.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void proto::IBufferMessage.InternalWriteTo(ref proto::WriteContext output) {
      // Tag 8 is field 1 with the varint wire type: (1 << 3) | 0 = 8. Because 0 is skipped, a
      // request for id 0 serializes to no bytes at all and reads back with Id 0.
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // One tag byte plus the varint length of the id. Example: Id 300 takes two varint bytes, so
      // the size is 1 + 2 = 3. Id 5 gives 1 + 1 = 2.
      int size = 0;
      if (Id != 0L) {
        size += 1 + proto::CodedOutputStream.ComputeInt64Size(Id);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(DeleteUserAssignedCompanyRequest other) {
      if (other == null) {
        return;
      }
      // A zero id in other never overwrites a nonzero id here, because 0 cannot be told apart from
      // absent.
      if (other.Id != 0L) {
        Id = other.Id;
      }
      _unknownFields = proto::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(proto::CodedInputStream input) {
      // Decodes from a CodedInputStream into this instance through InternalMergeFrom.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void proto::IBufferMessage.InternalMergeFrom(ref proto::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unhandled tags are kept, so the id request round-trips data it does not understand.
            _unknownFields = proto::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Each occurrence of tag 8 overwrites Id, so if the field appears more than once, the
          // last value wins.
          case 8: {
            Id = input.ReadInt64();
            break;
          }
        }
      }
    }

  }
}

namespace Zenrinia.Grpc.Services.Application.UserAssignedCompany {

  /// <summary>Defines the <see cref="Zenrinia.Grpc.Services.Application.UserAssignedCompany.SaveUserAssignedCompaniesRequest" /></summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class SaveUserAssignedCompaniesRequest : proto::IMessage<SaveUserAssignedCompaniesRequest>, proto::IBufferMessage {

    /// <summary>Gets or sets the unknown fields associated with this instance.</summary>
    private proto::UnknownFieldSet _unknownFields;

    /// <summary>Field Number for the "IdUser" field.</summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    public const int IdUserFieldNumber = 1;
    /// <summary>
    /// User id stored as field 1. Like Id above, 0 counts as absent on write and in MergeFrom.
    /// </summary>
    private long idUser_;

    /// <summary>Field Number for the "userAssignedCompanies" field.</summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    public const int UserAssignedCompaniesFieldNumber = 2;
    /// <summary>
    /// Codec for field 2 with tag 18: (2 &lt;&lt; 3) | 2 = 18. Each list element is written as its
    /// own tag 18 followed by a length-prefixed DTO. Reading uses the DTO parser.
    /// </summary>
    private static readonly proto::FieldCodec<app::UserAssignedCompanyDto> _repeated_userAssignedCompanies_codec
        = proto::FieldCodec.ForMessage(18, app::UserAssignedCompanyDto.Parser);
    /// <summary>
    /// The list object exists from construction, and callers fill it in place through the getter,
    /// since there is no setter. An empty list writes nothing.
    /// </summary>
    private readonly proto::Collections.RepeatedField<app::UserAssignedCompanyDto> userAssignedCompanies_ = new proto::Collections.RepeatedField<app::UserAssignedCompanyDto>();

    /// <summary>
    /// Parser whose factory yields a request with IdUser 0 and an empty list.
    /// </summary>
    private static readonly proto::MessageParser<SaveUserAssignedCompaniesRequest> _parser = new proto::MessageParser<SaveUserAssignedCompaniesRequest>(() => new SaveUserAssignedCompaniesRequest());
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static proto::MessageParser<SaveUserAssignedCompaniesRequest> Parser { get { return _parser; } }

    /// <summary>获取消息的描述符.</summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static proto::Reflection.MessageDescriptor Descriptor {
      // Index 5 selects the sixth message type in UserAssignedCompanyReflection's file descriptor.
      get { return global::Zenrinia.Grpc.Services.Application.UserAssignedCompany.UserAssignedCompanyReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    proto::Reflection.MessageDescriptor proto::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>Initializes a new instance of the <see cref="SaveUserAssignedCompaniesRequest" /> class.</summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SaveUserAssignedCompaniesRequest() {
    }

    /// <summary>Initializes a new instance of the <see cref="SaveUserAssignedCompaniesRequest" /> class.</summary>
    /// <param name="other">要复制其值的实例.</param>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SaveUserAssignedCompaniesRequest(SaveUserAssignedCompaniesRequest other) : this() {
      // The list is cloned, and RepeatedField cloning also clones each message element, so the
      // copy holds its own DTOs.
      idUser_ = other.idUser_;
      userAssignedCompanies_ = other.userAssignedCompanies_.Clone();
      _unknownFields = proto::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>Creates a deep clone of this object.</summary>
    /// <returns>A deep clone of this object.</returns>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SaveUserAssignedCompaniesRequest Clone() {
      return new SaveUserAssignedCompaniesRequest(this);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdUser {
      get { return idUser_; }
      set {
        idUser_ = value;
      }
    }

    /// <summary>
    /// Getter only: callers change the contents by adding, removing or clearing on the returned
    /// list.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public proto::Collections.RepeatedField<app::UserAssignedCompanyDto> UserAssignedCompanies {
      get { return userAssignedCompanies_; }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SaveUserAssignedCompaniesRequest);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SaveUserAssignedCompaniesRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (IdUser != other.IdUser) return false;
      // List equality is element by element and in order, so the same DTOs in a different order
      // make two requests unequal.
      if(!userAssignedCompanies_.Equals(other.userAssignedCompanies_)) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (IdUser != 0L) hash ^= IdUser.GetHashCode();
      // The list hash is always mixed in, even when the list is empty. Like Equals, it depends on
      // element order.
      hash ^= userAssignedCompanies_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return proto::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(proto::CodedOutputStream output) {
      // Buffer-based write path, ending in InternalWriteTo.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void proto::IBufferMessage.InternalWriteTo(ref proto::WriteContext output) {
      // IdUser is skipped when 0. Otherwise tag 8 is followed by the varint id.
      if (IdUser != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(IdUser);
      }
      // Writes each DTO in list order, each with its own tag 18. An empty list adds no bytes.
      userAssignedCompanies_.WriteTo(ref output, _repeated_userAssignedCompanies_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (IdUser != 0L) {
        size += 1 + proto::CodedOutputStream.ComputeInt64Size(IdUser);
      }
      // For each element, adds one tag byte plus the length prefix and the DTO size. Example: two
      // DTOs of 4 and 6 bytes add (1 + 1 + 4) + (1 + 1 + 6) = 14.
      size += userAssignedCompanies_.CalculateSize(_repeated_userAssignedCompanies_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SaveUserAssignedCompaniesRequest other) {
      if (other == null) {
        return;
      }
      // A zero IdUser in other leaves the current value in place.
      if (other.IdUser != 0L) {
        IdUser = other.IdUser;
      }
      // Elements from other are appended, not matched by any key, so merging the same request
      // twice leaves duplicate entries in the list.
      userAssignedCompanies_.Add(other.userAssignedCompanies_);
      _unknownFields = proto::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(proto::CodedInputStream input) {
      // Decodes from a CodedInputStream into this instance. The list keeps any entries it already
      // held and new ones are appended.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void proto::IBufferMessage.InternalMergeFrom(ref proto::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = proto::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Each occurrence of tag 8 replaces IdUser, so the last value on the wire wins.
          case 8: {
            IdUser = input.ReadInt64();
            break;
          }
          // Each occurrence of tag 18 parses one DTO and appends it, which is how the list grows
          // while a message is read.
          case 18: {
            userAssignedCompanies_.AddEntriesFrom(ref input, _repeated_userAssignedCompanies_codec);
            break;
          }
        }
      }
    }

  }
}

namespace Zenrinia.Grpc.Services.Application.UserAssignedCompany {

  /// <summary>Defines the <see cref="Zenrinia.Grpc.Services.Application.UserAssignedCompany.SaveUserAssignedCompanyRequest" /></summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class SaveUserAssignedCompanyRequest : proto::IMessage<SaveUserAssignedCompanyRequest>, proto::IBufferMessage {

    /// <summary>Gets or sets the unknown fields associated with this instance.</summary>
    private proto::UnknownFieldSet _unknownFields;
    /// <summary>Field Number for the "UserAssignedCompany" field.</summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    public const int UserAssignedCompanyFieldNumber = 1;
    /// <summary>
    /// Single DTO for field 1, null when absent. It has the same wire layout as the response class:
    /// tag 10, length-delimited.
    /// </summary>
    private app::UserAssignedCompanyDto userAssignedCompany_;
    /// <summary>
    /// Parser whose factory yields a request with no DTO.
    /// </summary>
    private static readonly proto::MessageParser<SaveUserAssignedCompanyRequest> _parser = new proto::MessageParser<SaveUserAssignedCompanyRequest>(() => new SaveUserAssignedCompanyRequest());
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static proto::MessageParser<SaveUserAssignedCompanyRequest> Parser { get { return _parser; } }

    /// <summary>获取消息的描述符.</summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static proto::Reflection.MessageDescriptor Descriptor {
      // Index 6 selects the seventh message type in UserAssignedCompanyReflection's file
      // descriptor.
      get { return global::Zenrinia.Grpc.Services.Application.UserAssignedCompany.UserAssignedCompanyReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    proto::Reflection.MessageDescriptor proto::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Creates the all-default request, which has no DTO and serializes to zero bytes.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SaveUserAssignedCompanyRequest() {
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SaveUserAssignedCompanyRequest(SaveUserAssignedCompanyRequest other) : this() {
      // Stores a clone of the source DTO directly in the backing field, so the two requests hold
      // separate DTOs. A null source stays null.
      userAssignedCompany_ =  other.userAssignedCompany_ != null ? other.UserAssignedCompany.Clone() : null;
      _unknownFields = proto::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SaveUserAssignedCompanyRequest Clone() {
      // Independent copy made through the copy constructor above.
      return new SaveUserAssignedCompanyRequest(this);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public app::UserAssignedCompanyDto UserAssignedCompany {
      get { return userAssignedCompany_; }
      // Stores the given reference, or null to clear the field.
      set {
        userAssignedCompany_ = value;
      }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SaveUserAssignedCompanyRequest);
    }

    /// <summary>
    /// The same-instance shortcut comes first. DTOs are then compared with object.Equals, which
    /// treats two nulls as equal, and the unknown fields come last.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SaveUserAssignedCompanyRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(UserAssignedCompany, other.UserAssignedCompany)) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Mirrors Equals: a null DTO adds nothing, so the all-default request hashes to 1.
      int hash = 1;
      if (userAssignedCompany_ != null) hash ^= UserAssignedCompany.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // JSON text for diagnostics. The debugger shows it through the class's DebuggerDisplay
      // attribute.
      return proto::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(proto::CodedOutputStream output) {
      // Buffer-based write path, ending in InternalWriteTo.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void proto::IBufferMessage.InternalWriteTo(ref proto::WriteContext output) {
      // Skipped only when the DTO is null. When it is set, the DTO is written even if all its own
      // fields are default, which costs at least the tag and a zero length.
      if (userAssignedCompany_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(UserAssignedCompany);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must agree with InternalWriteTo: one byte for tag 10, plus the prefixed DTO size from
      // ComputeMessageSize, plus any unknown fields.
      int size = 0;
      if (userAssignedCompany_ != null) {
        size += 1 + proto::CodedOutputStream.ComputeMessageSize(UserAssignedCompany);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SaveUserAssignedCompanyRequest other) {
      // A null source leaves this request unchanged.
      if (other == null) {
        return;
      }
      // Merges field by field into the existing DTO, creating an empty one first when none is set.
      // The DTO from other is never stored directly.
      if (other.userAssignedCompany_ != null) {
        if (userAssignedCompany_ == null) {
          UserAssignedCompany = new app::UserAssignedCompanyDto();
        }
        UserAssignedCompany.MergeFrom(other.UserAssignedCompany);
      }
      // The merged unknown set may be a new object, so it is assigned back.
      _unknownFields = proto::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(proto::CodedInputStream input) {
      // Decodes from a CodedInputStream into this instance, merging into existing values.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名样式", Justification = "生成代码抑制警告")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void proto::IBufferMessage.InternalMergeFrom(ref proto::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognised tags are preserved in the unknown set instead of being discarded.
            _unknownFields = proto::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // A second occurrence of field 1 merges into the DTO already read rather than replacing
          // it.
          case 10: {
            if (userAssignedCompany_ == null) {
              UserAssignedCompany = new app::UserAssignedCompanyDto();
            }
            input.ReadMessage(UserAssignedCompany);
            break;
          }
        }
      }
    }

  }
}
