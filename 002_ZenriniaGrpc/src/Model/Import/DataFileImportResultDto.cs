/*
 * Carries the outcome of a data-file import as a protobuf message: two flags, four counters, an
 * error string and a list of warnings. The message's Descriptor takes the first message type from
 * DataFileImportResultReflection.Descriptor. Writing runs WriteTo, then the library, then
 * InternalWriteTo, and reading runs MergeFrom(CodedInputStream), then the library, then
 * InternalMergeFrom. CalculateSize must match the bytes written. Scalars equal to false, 0 or
 * empty are skipped when writing, sizing, hashing and merging. The warning list is handled on
 * every call, and when empty it writes nothing. Unrecognised tags are kept and written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Import {

  /// <summary>Holder for reflection information generated from Protos/Application/Model/import/data_file_import_result.proto</summary>
  public static partial class DataFileImportResultReflection {

    #region Descriptor
    /// <summary>
    /// The Descriptor getter below returns this field as it is, without building anything.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    public static pbr::FileDescriptor Descriptor {
      get {
        return descriptor;
      }
    }
    #endregion
  }


  /// <summary>
  /// The error and warnings of the import of data files.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class DataFileImportResultDto : pb::IMessage<DataFileImportResultDto>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser shared by all callers; its factory makes an empty message into which the parsed
    /// bytes are merged.
    /// </summary>
    private static readonly pb::MessageParser<DataFileImportResultDto> _parser = new pb::MessageParser<DataFileImportResultDto>(() => new DataFileImportResultDto());
    /// <summary>
    /// Stays null until an unhandled tag is read or another message's unknown fields are merged in;
    /// the methods below test it for null before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<DataFileImportResultDto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 selects the first message type in the reflection class's file descriptor.
      get { return global::Zenrinia.Grpc.Model.Import.DataFileImportResultReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DataFileImportResultDto() {
      OnConstruction();
    }

    /// <summary>
    /// Extension point for other parts of this partial class; if no part implements it, the call in
    /// the constructor does nothing.
    /// </summary>
    partial void OnConstruction();

    /// <summary>
    /// Copies every field from other. The strings are shared because they are immutable, but the
    /// warning list and the unknown-field set are cloned, so adding a warning to the copy leaves
    /// the original's list unchanged. Chaining to this() runs OnConstruction for copies too, and a
    /// null other throws NullReferenceException.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DataFileImportResultDto(DataFileImportResultDto other) : this() {
      importCancelled_ = other.importCancelled_;
      importCompleted_ = other.importCompleted_;
      employeesProcessedCount_ = other.employeesProcessedCount_;
      registrationNumbersProcessedCount_ = other.registrationNumbersProcessedCount_;
      rowsProcessedCount_ = other.rowsProcessedCount_;
      rowsImportedCount_ = other.rowsImportedCount_;
      userErrorMessage_ = other.userErrorMessage_;
      userWarningMessages_ = other.userWarningMessages_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Returns an independent copy through the copy constructor, including a separate warning list.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DataFileImportResultDto Clone() {
      return new DataFileImportResultDto(this);
    }

    /// <summary>Field number for the "importCancelled" field.</summary>
    public const int ImportCancelledFieldNumber = 1;
    /// <summary>
    /// False is both the initial value and the value left off the wire, so a message without field
    /// 1 reads back as not cancelled.
    /// </summary>
    private bool importCancelled_;
    /// <summary>
    /// If the import was cancelled by the user
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool ImportCancelled {
      get { return importCancelled_; }
      set {
        importCancelled_ = value;
      }
    }

    /// <summary>Field number for the "importCompleted" field.</summary>
    public const int ImportCompletedFieldNumber = 2;
    /// <summary>
    /// Kept separately from ImportCancelled; neither setter checks or changes the other flag.
    /// </summary>
    private bool importCompleted_;
    /// <summary>
    /// If the import is completed
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool ImportCompleted {
      get { return importCompleted_; }
      set {
        importCompleted_ = value;
      }
    }

    /// <summary>Field number for the "employeesProcessedCount" field.</summary>
    public const int EmployeesProcessedCountFieldNumber = 3;
    /// <summary>
    /// All four counters are signed 32-bit values. Zero is never written, so a missing counter
    /// reads back as 0.
    /// </summary>
    private int employeesProcessedCount_;
    /// <summary>
    ///The number of employees processed in the import
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int EmployeesProcessedCount {
      get { return employeesProcessedCount_; }
      set {
        employeesProcessedCount_ = value;
      }
    }

    /// <summary>Field number for the "registrationNumbersProcessedCount" field.</summary>
    public const int RegistrationNumbersProcessedCountFieldNumber = 4;
    private int registrationNumbersProcessedCount_;
    /// <summary>
    /// The number of registration numbers processed in the imported
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int RegistrationNumbersProcessedCount {
      get { return registrationNumbersProcessedCount_; }
      set {
        registrationNumbersProcessedCount_ = value;
      }
    }

    /// <summary>Field number for the "rowsProcessedCount" field.</summary>
    public const int RowsProcessedCountFieldNumber = 5;
    private int rowsProcessedCount_;
    /// <summary>
    /// The number of rows processed
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int RowsProcessedCount {
      get { return rowsProcessedCount_; }
      set {
        rowsProcessedCount_ = value;
      }
    }

    /// <summary>Field number for the "rowsImportedCount" field.</summary>
    public const int RowsImportedCountFieldNumber = 6;
    private int rowsImportedCount_;
    /// <summary>
    /// The number of rows imported
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int RowsImportedCount {
      get { return rowsImportedCount_; }
      set {
        rowsImportedCount_ = value;
      }
    }

    /// <summary>Field number for the "userErrorMessage" field.</summary>
    public const int UserErrorMessageFieldNumber = 7;
    /// <summary>
    /// Starts as the empty string rather than null, so the Length checks below cannot throw; an
    /// empty value is simply not sent.
    /// </summary>
    private string userErrorMessage_ = "";
    /// <summary>
    /// The message to display to the user in case of failure.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string UserErrorMessage {
      get { return userErrorMessage_; }
      set {
        // A null value throws ArgumentNullException; assign an empty string to clear the message.
        userErrorMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "userWarningMessages" field.</summary>
    public const int UserWarningMessagesFieldNumber = 8;
    /// <summary>
    /// Tag 66 is field 8 with wire type 2 (8&lt;&lt;3|2). The same codec is used for writing,
    /// sizing and reading the warnings, which keeps those three paths in agreement.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_userWarningMessages_codec
        = pb::FieldCodec.ForString(66);
    /// <summary>
    /// Readonly, and the property below has no setter, so the list object is never replaced.
    /// Callers change the warnings through the list's own methods, such as Add or Clear.
    /// </summary>
    private readonly pbc::RepeatedField<string> userWarningMessages_ = new pbc::RepeatedField<string>();
    /// <summary>
    /// A list of warning to display to the user in case of success.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> UserWarningMessages {
      get { return userWarningMessages_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DataFileImportResultDto);
    }

    /// <summary>
    /// Compares the scalars by value, then the warnings element by element in order, then the
    /// unknown fields. The same warnings in a different order make the messages unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(DataFileImportResultDto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ImportCancelled != other.ImportCancelled) return false;
      if (ImportCompleted != other.ImportCompleted) return false;
      if (EmployeesProcessedCount != other.EmployeesProcessedCount) return false;
      if (RegistrationNumbersProcessedCount != other.RegistrationNumbersProcessedCount) return false;
      if (RowsProcessedCount != other.RowsProcessedCount) return false;
      if (RowsImportedCount != other.RowsImportedCount) return false;
      if (UserErrorMessage != other.UserErrorMessage) return false;
      if(!userWarningMessages_.Equals(other.userWarningMessages_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in each non-default scalar; the warning list's hash is XORed in even
    /// when the list is empty. For example, with only ImportCompleted set, the running value is 1 ^
    /// true.GetHashCode() = 1 ^ 1 = 0 before the list hash is applied.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (ImportCancelled != false) hash ^= ImportCancelled.GetHashCode();
      if (ImportCompleted != false) hash ^= ImportCompleted.GetHashCode();
      if (EmployeesProcessedCount != 0) hash ^= EmployeesProcessedCount.GetHashCode();
      if (RegistrationNumbersProcessedCount != 0) hash ^= RegistrationNumbersProcessedCount.GetHashCode();
      if (RowsProcessedCount != 0) hash ^= RowsProcessedCount.GetHashCode();
      if (RowsImportedCount != 0) hash ^= RowsImportedCount.GetHashCode();
      if (UserErrorMessage.Length != 0) hash ^= UserErrorMessage.GetHashCode();
      hash ^= userWarningMessages_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// The scalar tags are the field number shifted left three bits: 8, 16, 24, 32, 40 and 48 for
    /// the varint fields 1 to 6, and 7&lt;&lt;3|2 = 58 for the error string. Each warning is then
    /// written as its own tag-66 entry, so ["a","b"] produces two entries and an empty list
    /// produces none. Unknown fields come last.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (ImportCancelled != false) {
        output.WriteRawTag(8);
        output.WriteBool(ImportCancelled);
      }
      if (ImportCompleted != false) {
        output.WriteRawTag(16);
        output.WriteBool(ImportCompleted);
      }
      if (EmployeesProcessedCount != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(EmployeesProcessedCount);
      }
      if (RegistrationNumbersProcessedCount != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(RegistrationNumbersProcessedCount);
      }
      if (RowsProcessedCount != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(RowsProcessedCount);
      }
      if (RowsImportedCount != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(RowsImportedCount);
      }
      if (UserErrorMessage.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(UserErrorMessage);
      }
      userWarningMessages_.WriteTo(ref output, _repeated_userWarningMessages_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Must match InternalWriteTo byte for byte. A true flag adds 1 + 1: one tag byte and one value
    /// byte. RowsProcessedCount 300 is a two-byte varint, so it adds 3. A negative counter is
    /// encoded in ten bytes and adds 11. Warnings ["ab","c"] add (1+1+2)+(1+1+1) = 7.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (ImportCancelled != false) {
        size += 1 + 1;
      }
      if (ImportCompleted != false) {
        size += 1 + 1;
      }
      if (EmployeesProcessedCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(EmployeesProcessedCount);
      }
      if (RegistrationNumbersProcessedCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RegistrationNumbersProcessedCount);
      }
      if (RowsProcessedCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RowsProcessedCount);
      }
      if (RowsImportedCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RowsImportedCount);
      }
      if (UserErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserErrorMessage);
      }
      size += userWarningMessages_.CalculateSize(_repeated_userWarningMessages_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Flags are copied only when true, so a merge cannot turn a flag off. Non-zero counters and a
    /// non-empty error message overwrite this message's values, and a null other is ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(DataFileImportResultDto other) {
      if (other == null) {
        return;
      }
      if (other.ImportCancelled != false) {
        ImportCancelled = other.ImportCancelled;
      }
      if (other.ImportCompleted != false) {
        ImportCompleted = other.ImportCompleted;
      }
      if (other.EmployeesProcessedCount != 0) {
        EmployeesProcessedCount = other.EmployeesProcessedCount;
      }
      if (other.RegistrationNumbersProcessedCount != 0) {
        RegistrationNumbersProcessedCount = other.RegistrationNumbersProcessedCount;
      }
      if (other.RowsProcessedCount != 0) {
        RowsProcessedCount = other.RowsProcessedCount;
      }
      if (other.RowsImportedCount != 0) {
        RowsImportedCount = other.RowsImportedCount;
      }
      if (other.UserErrorMessage.Length != 0) {
        UserErrorMessage = other.UserErrorMessage;
      }
      // Appends rather than replaces: this message's ["b"] merged with other's ["a"] becomes
      // ["b","a"].
      userWarningMessages_.Add(other.userWarningMessages_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of the input. For a scalar that appears more
    /// than once, the last value read wins. Tags not listed, including known numbers sent with
    /// another wire type, are kept in _unknownFields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            ImportCancelled = input.ReadBool();
            break;
          }
          case 16: {
            ImportCompleted = input.ReadBool();
            break;
          }
          case 24: {
            EmployeesProcessedCount = input.ReadInt32();
            break;
          }
          case 32: {
            RegistrationNumbersProcessedCount = input.ReadInt32();
            break;
          }
          case 40: {
            RowsProcessedCount = input.ReadInt32();
            break;
          }
          case 48: {
            RowsImportedCount = input.ReadInt32();
            break;
          }
          case 58: {
            UserErrorMessage = input.ReadString();
            break;
          }
          case 66: {
            // Each tag-66 occurrence adds its entries to the end of the list, so warnings from
            // several occurrences accumulate in wire order after any warnings already present.
            userWarningMessages_.AddEntriesFrom(ref input, _repeated_userWarningMessages_codec);
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
