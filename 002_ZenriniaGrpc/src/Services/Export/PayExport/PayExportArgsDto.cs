/*
 * Holds the arguments for a pay export as a protobuf message: domain, company and user ids, a list
 * of employee ids, a from and to timestamp, a file format, two optional configuration ids, a file
 * name and three flags. InternalWriteTo serializes the fields in field-number order and skips any
 * that hold their default value. CalculateSize mirrors that logic byte for byte, so the two must
 * change together. InternalMergeFrom parses tags back into the same fields, and MergeFrom(other)
 * overlays another instance. Tags this class does not recognise are kept in _unknownFields, so
 * they are written back out unchanged and also take part in equality.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
using Zenrinia.Grpc.Model.Application;

namespace Zenrinia.Grpc.Services.Export.PayExport
{
    [System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class PayExportArgsDto : IMessage<PayExportArgsDto>, IMessage, IEquatable<PayExportArgsDto>, IDeepCloneable<PayExportArgsDto>, IBufferMessage
    {
        /// <summary>
        /// Field numbers that are combined into wire tags as (number &lt;&lt; 3) | wireType. For
        /// example, field 1 with varint type 0 gives tag 8, and field 13 gives 104.
        /// </summary>
        public const int IdDomainFieldNumber = 1;
        public const int IdCompanyFieldNumber = 2;
        public const int IdEmployeesFieldNumber = 3;
        public const int FromDateFieldNumber = 4;
        public const int ToDateFieldNumber = 5;
        public const int PayFileExportFormatFieldNumber = 6;
        public const int IdCustomConfigurationPayFileExportFormatFieldNumber = 7;
        public const int FileNameFieldNumber = 8;
        public const int ExportCode1FieldNumber = 9;
        public const int ExportCode2FieldNumber = 10;
        public const int IdPayExportConfigurationFieldNumber = 11;
        public const int CreateAsProcessTaskFieldNumber = 12;
        public const int IdUserFieldNumber = 13;

        /// <summary>
        /// The parser builds an empty instance through this factory and then merges the parsed
        /// input into it.
        /// </summary>
        private static readonly MessageParser<PayExportArgsDto> _parser = new MessageParser<PayExportArgsDto>(() => new PayExportArgsDto());
        /// <summary>
        /// Tag 26 is field 3 with the length-delimited wire type (3 &lt;&lt; 3 | 2), which is the
        /// packed encoding for the repeated int64 employee ids.
        /// </summary>
        private static readonly FieldCodec<long> _repeated_idEmployees_codec = FieldCodec.ForInt64(26u);
        /// <summary>
        /// Wrapper codecs encode a nullable long as an embedded Int64Value message. Tag 58 is field
        /// 7 and tag 90 is field 11, both length-delimited. A null value means the field is absent,
        /// which is kept distinct from a present zero.
        /// </summary>
        private static readonly FieldCodec<long?> _single_idCustomConfigurationPayFileExportFormat_codec = FieldCodec.ForStructWrapper<long>(58u);
        private static readonly FieldCodec<long?> _single_idPayExportConfiguration_codec = FieldCodec.ForStructWrapper<long>(90u);

        /// <summary>
        /// Stays null until an unrecognised tag is read or merged in. Every method that uses it
        /// checks for null first.
        /// </summary>
        private UnknownFieldSet _unknownFields;
        private long idDomain_;
        private long idCompany_;
        private readonly RepeatedField<long> idEmployees_ = new RepeatedField<long>();
        private Timestamp fromDate_;
        private Timestamp toDate_;
        private PayFileFormat payFileExportFormat_;
        private long? idCustomConfigurationPayFileExportFormat_;
        /// <summary>
        /// Starts as an empty string, and the FileName setter rejects null, so FileName.Length can
        /// be read without a null check.
        /// </summary>
        private string fileName_ = "";
        private bool exportCode1_;
        private bool exportCode2_;
        private long? idPayExportConfiguration_;
        private bool createAsProcessTask_;
        private long idUser_;

        public static MessageParser<PayExportArgsDto> Parser
        {
            get { return _parser; }
        }

        public static MessageDescriptor Descriptor
        {
            // Takes the first message type from the generated reflection descriptor for this proto
            // file.
            get { return PayExportReflection.Descriptor.MessageTypes[0]; }
        }

        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        public PayExportArgsDto()
        {
        }

        /// <summary>
        /// Makes a deep copy. The employee list, both timestamps and the unknown fields are cloned,
        /// so changing the copy does not change the source. The nullable longs, enum, string and
        /// bools are copied by value.
        /// </summary>
        public PayExportArgsDto(PayExportArgsDto other) : this()
        {
            this.idDomain_ = other.idDomain_;
            this.idCompany_ = other.idCompany_;
            this.idEmployees_ = other.idEmployees_.Clone();
            this.fromDate_ = other.fromDate_ != null ? other.fromDate_.Clone() : null;
            this.toDate_ = other.toDate_ != null ? other.toDate_.Clone() : null;
            this.payFileExportFormat_ = other.payFileExportFormat_;
            this.IdCustomConfigurationPayFileExportFormat = other.IdCustomConfigurationPayFileExportFormat;
            this.fileName_ = other.fileName_;
            this.exportCode1_ = other.exportCode1_;
            this.exportCode2_ = other.exportCode2_;
            this.IdPayExportConfiguration = other.IdPayExportConfiguration;
            this.createAsProcessTask_ = other.createAsProcessTask_;
            this.idUser_ = other.idUser_;
            this._unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public PayExportArgsDto Clone()
        {
            return new PayExportArgsDto(this);
        }

        public long IdDomain
        {
            get { return idDomain_; }
            set { idDomain_ = value; }
        }

        public long IdCompany
        {
            get { return idCompany_; }
            set { idCompany_ = value; }
        }

        public RepeatedField<long> IdEmployees
        {
            get { return idEmployees_; }
        }

        public Timestamp FromDate
        {
            get { return fromDate_; }
            set { fromDate_ = value; }
        }

        public Timestamp ToDate
        {
            get { return toDate_; }
            set { toDate_ = value; }
        }

        public PayFileFormat PayFileExportFormat
        {
            get { return payFileExportFormat_; }
            set { payFileExportFormat_ = value; }
        }

        public long? IdCustomConfigurationPayFileExportFormat
        {
            get { return idCustomConfigurationPayFileExportFormat_; }
            set { idCustomConfigurationPayFileExportFormat_ = value; }
        }

        public string FileName
        {
            get { return fileName_; }
            // ProtoPreconditions.CheckNotNull throws ArgumentNullException on null. To clear the
            // name, assign the empty string, which is also the value that is not serialized.
            set { fileName_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public bool ExportCode1
        {
            get { return exportCode1_; }
            set { exportCode1_ = value; }
        }

        public bool ExportCode2
        {
            get { return exportCode2_; }
            set { exportCode2_ = value; }
        }

        public long? IdPayExportConfiguration
        {
            get { return idPayExportConfiguration_; }
            set { idPayExportConfiguration_ = value; }
        }

        public bool CreateAsProcessTask
        {
            get { return createAsProcessTask_; }
            set { createAsProcessTask_ = value; }
        }

        public long IdUser
        {
            get { return idUser_; }
            set { idUser_ = value; }
        }

        public override int GetHashCode()
        {
            // XORs in the hash of each field that is not at its default, starting from 1. Skipping
            // defaults mirrors serialization. The employee list is always hashed, because an empty
            // list is its own default.
            int hc = 1;
            if (this.IdDomain != 0L)
                hc ^= this.IdDomain.GetHashCode();
            if (this.IdCompany != 0L)
                hc ^= this.IdCompany.GetHashCode();
            hc ^= this.idEmployees_.GetHashCode();
            if (this.fromDate_ != null)
                hc ^= this.FromDate.GetHashCode();
            if (this.toDate_ != null)
                hc ^= this.ToDate.GetHashCode();
            if (this.PayFileExportFormat != default(PayFileFormat))
                hc ^= this.PayFileExportFormat.GetHashCode();
            if (this.idCustomConfigurationPayFileExportFormat_.HasValue)
                hc ^= this.IdCustomConfigurationPayFileExportFormat.GetHashCode();
            if (this.FileName.Length != 0)
                hc ^= this.FileName.GetHashCode();
            if (this.ExportCode1)
                hc ^= this.ExportCode1.GetHashCode();
            if (this.ExportCode2)
                hc ^= this.ExportCode2.GetHashCode();
            if (this.idPayExportConfiguration_.HasValue)
                hc ^= this.IdPayExportConfiguration.GetHashCode();
            if (this.CreateAsProcessTask)
                hc ^= this.CreateAsProcessTask.GetHashCode();
            if (this.IdUser != 0L)
                hc ^= this.IdUser.GetHashCode();
            if (this._unknownFields != null)
                hc ^= this._unknownFields.GetHashCode();
            return hc;
        }

        public override bool Equals(object other)
        {
            // A non-PayExportArgsDto argument becomes null through the as cast, which the typed
            // overload rejects.
            return this.Equals(other as PayExportArgsDto);
        }

        public bool Equals(PayExportArgsDto other)
        {
            if (object.ReferenceEquals(other, null))
                return false;

            if (object.ReferenceEquals(this, other))
                return true;

            // Timestamps and unknown fields use object.Equals, so two nulls compare equal. The
            // nullable longs use lifted ==, so null equals only null and a present 0 differs from
            // absent. The employee lists compare element by element.
            return this.IdDomain == other.IdDomain
                            && this.IdCompany == other.IdCompany
                            && this.idEmployees_.Equals(other.idEmployees_)
                            && object.Equals(this.FromDate, other.FromDate)
                            && object.Equals(this.ToDate, other.ToDate)
                            && this.PayFileExportFormat == other.PayFileExportFormat
                            && this.IdCustomConfigurationPayFileExportFormat == other.IdCustomConfigurationPayFileExportFormat
                            && this.FileName == other.FileName
                            && this.ExportCode1 == other.ExportCode1
                            && this.ExportCode2 == other.ExportCode2
                            && this.IdPayExportConfiguration == other.IdPayExportConfiguration
                            && this.CreateAsProcessTask == other.CreateAsProcessTask
                            && this.IdUser == other.IdUser
                            && object.Equals(this._unknownFields, other._unknownFields);
        }

        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(CodedOutputStream output)
        {
            // WriteRawMessage routes to InternalWriteTo below through the IBufferMessage path.
            output.WriteRawMessage(this);
        }

        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (this.IdDomain != 0L)
            {
                output.WriteRawTag(8);
                output.WriteInt64(this.IdDomain);
            }
            if (this.IdCompany != 0L)
            {
                output.WriteRawTag(16);
                output.WriteInt64(this.IdCompany);
            }
            // RepeatedField writes nothing for an empty list. Otherwise it writes one packed
            // tag-26 record containing every id.
            this.idEmployees_.WriteTo(ref output, _repeated_idEmployees_codec);
            if (this.fromDate_ != null)
            {
                output.WriteRawTag(34);
                output.WriteMessage(this.FromDate);
            }
            if (this.toDate_ != null)
            {
                output.WriteRawTag(42);
                output.WriteMessage(this.ToDate);
            }
            // Enum values equal to the default (numeric 0) are omitted, so the reader sees them as
            // default again.
            if (this.PayFileExportFormat != default(PayFileFormat))
            {
                output.WriteRawTag(48);
                output.WriteEnum((int)this.PayFileExportFormat);
            }
            if (this.idCustomConfigurationPayFileExportFormat_.HasValue)
            {
                // Both the tag and the wrapped value are written only when the nullable has a
                // value, so a present 0 still goes on the wire.
                _single_idCustomConfigurationPayFileExportFormat_codec.WriteTagAndValue(ref output, this.IdCustomConfigurationPayFileExportFormat);
            }
            if (this.FileName.Length != 0)
            {
                output.WriteRawTag(66);
                output.WriteString(this.FileName);
            }
            // Only true is written, as tag 72 followed by a single varint byte. False is the
            // default and produces no bytes.
            if (this.ExportCode1)
            {
                output.WriteRawTag(72);
                output.WriteBool(this.ExportCode1);
            }
            if (this.ExportCode2)
            {
                output.WriteRawTag(80);
                output.WriteBool(this.ExportCode2);
            }
            if (this.idPayExportConfiguration_.HasValue)
            {
                _single_idPayExportConfiguration_codec.WriteTagAndValue(ref output, this.IdPayExportConfiguration);
            }
            if (this.CreateAsProcessTask)
            {
                output.WriteRawTag(96);
                output.WriteBool(this.CreateAsProcessTask);
            }
            if (this.IdUser != 0L)
            {
                output.WriteRawTag(104);
                output.WriteInt64(this.IdUser);
            }
            // Unknown fields are appended last, after every known field, so they survive a
            // read-and-write round trip.
            if (this._unknownFields != null)
            {
                this._unknownFields.WriteTo(ref output);
            }
        }

        public int CalculateSize()
        {
            // Each known tag fits in one byte because it is below 128, hence the "1 +" on every
            // branch. For example, IdDomain 300 needs a two-byte varint, giving 3 bytes in total.
            // A negative int64 always takes a ten-byte varint.
            int size = 0;
            if (this.IdDomain != 0L)
                size += 1 + CodedOutputStream.ComputeInt64Size(this.IdDomain);
            if (this.IdCompany != 0L)
                size += 1 + CodedOutputStream.ComputeInt64Size(this.IdCompany);
            size += this.idEmployees_.CalculateSize(_repeated_idEmployees_codec);
            if (this.fromDate_ != null)
                size += 1 + CodedOutputStream.ComputeMessageSize(this.FromDate);
            if (this.toDate_ != null)
                size += 1 + CodedOutputStream.ComputeMessageSize(this.ToDate);
            if (this.PayFileExportFormat != default(PayFileFormat))
                size += 1 + CodedOutputStream.ComputeEnumSize((int)this.PayFileExportFormat);
            // The wrapper codec includes its own tag, length prefix and the inner Int64Value
            // encoding, so no "1 +" is added here.
            if (this.idCustomConfigurationPayFileExportFormat_.HasValue)
                size += _single_idCustomConfigurationPayFileExportFormat_codec.CalculateSizeWithTag(this.IdCustomConfigurationPayFileExportFormat);
            if (this.FileName.Length != 0)
                size += 1 + CodedOutputStream.ComputeStringSize(this.FileName);
            // A bool costs one tag byte plus one value byte. It is counted only when true,
            // matching InternalWriteTo.
            if (this.ExportCode1)
                size += 1 + 1;
            if (this.ExportCode2)
                size += 1 + 1;
            if (this.idPayExportConfiguration_.HasValue)
                size += _single_idPayExportConfiguration_codec.CalculateSizeWithTag(this.IdPayExportConfiguration);
            if (this.CreateAsProcessTask)
                size += 1 + 1;
            if (this.IdUser != 0L)
                size += 1 + CodedOutputStream.ComputeInt64Size(this.IdUser);
            if (this._unknownFields != null)
                size += this._unknownFields.CalculateSize();
            return size;
        }

        /// <summary>
        /// Overlays only the fields that hold non-default values in other, so a 0, false, empty
        /// name or default enum in other never clears a value in this. Merging null does nothing.
        /// </summary>
        public void MergeFrom(PayExportArgsDto other)
        {
            if (other == null)
                return;

            if (other.IdDomain != 0L)
                this.IdDomain = other.IdDomain;
            if (other.IdCompany != 0L)
                this.IdCompany = other.IdCompany;
            // Appends rather than replaces. Merging [3] into [1, 2] gives [1, 2, 3], and
            // duplicates are kept.
            this.idEmployees_.Add(other.idEmployees_);
            // The timestamp is merged into this instance's own Timestamp, which is created first
            // if missing, instead of sharing other's object.
            if (other.fromDate_ != null)
            {
                if (this.fromDate_ == null)
                    this.FromDate = new Timestamp();
                this.FromDate.MergeFrom(other.FromDate);
            }
            if (other.toDate_ != null)
            {
                if (this.toDate_ == null)
                    this.ToDate = new Timestamp();
                this.ToDate.MergeFrom(other.ToDate);
            }
            if (other.PayFileExportFormat != default(PayFileFormat))
                this.PayFileExportFormat = other.PayFileExportFormat;
            if (other.idCustomConfigurationPayFileExportFormat_.HasValue)
            {
                // A present value in other replaces an absent one, but a present 0 does not
                // overwrite an existing value. With this = 5 and other = 0 the result stays 5.
                // With this = null and other = 0 the result becomes 0.
                if (!this.idCustomConfigurationPayFileExportFormat_.HasValue || other.IdCustomConfigurationPayFileExportFormat != 0L)
                    this.IdCustomConfigurationPayFileExportFormat = other.IdCustomConfigurationPayFileExportFormat;
            }
            if (other.FileName.Length != 0)
                this.FileName = other.FileName;
            if (other.ExportCode1)
                this.ExportCode1 = other.ExportCode1;
            if (other.ExportCode2)
                this.ExportCode2 = other.ExportCode2;
            if (other.idPayExportConfiguration_.HasValue)
            {
                if (!this.idPayExportConfiguration_.HasValue || other.IdPayExportConfiguration != 0L)
                    this.IdPayExportConfiguration = other.IdPayExportConfiguration;
            }
            if (other.CreateAsProcessTask)
                this.CreateAsProcessTask = other.CreateAsProcessTask;
            if (other.IdUser != 0L)
                this.IdUser = other.IdUser;
            // UnknownFieldSet.MergeFrom combines the two sets. The result may still be null when
            // neither side had unknown fields.
            this._unknownFields = UnknownFieldSet.MergeFrom(this._unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input)
        {
            // ReadRawMessage drives InternalMergeFrom below, so parsing into a non-empty instance
            // merges into it rather than resetting it.
            input.ReadRawMessage(this);
        }

        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input or the current message, which ends the
            // loop.
            while ((tag = input.ReadTag()) != 0u)
            {
                // For plain scalars, a later occurrence of the same tag overwrites an earlier one,
                // so the last value on the wire wins.
                switch (tag)
                {
                    case 8:
                        this.IdDomain = input.ReadInt64();
                        break;
                    case 16:
                        this.IdCompany = input.ReadInt64();
                        break;
                    // Accepts field 3 both unpacked (tag 24, one varint per element) and packed
                    // (tag 26, a length-delimited block). AddEntriesFrom handles either and
                    // appends to the list.
                    case 24:
                    case 26:
                        this.idEmployees_.AddEntriesFrom(ref input, _repeated_idEmployees_codec);
                        break;
                    case 34:
                        // If the timestamp tag repeats, the second occurrence is merged into the
                        // existing Timestamp instead of replacing it.
                        if (this.fromDate_ == null)
                            this.FromDate = new Timestamp();
                        input.ReadMessage(this.FromDate);
                        break;
                    case 42:
                        if (this.toDate_ == null)
                            this.ToDate = new Timestamp();
                        input.ReadMessage(this.ToDate);
                        break;
                    case 48:
                        // The raw integer is cast without checking. A number not defined in
                        // PayFileFormat is stored as is and written back unchanged.
                        this.PayFileExportFormat = (PayFileFormat)input.ReadEnum();
                        break;
                    case 58:
                        {
                            long? value = _single_idCustomConfigurationPayFileExportFormat_codec.Read(ref input);
                            // Uses the same rule as MergeFrom(other). A wrapped 0 read after an
                            // earlier non-zero value leaves the earlier value in place.
                            if (!this.idCustomConfigurationPayFileExportFormat_.HasValue || value != 0L)
                                this.IdCustomConfigurationPayFileExportFormat = value;
                            break;
                        }
                    case 66:
                        // ReadString never returns null here, so the FileName setter's null check
                        // does not throw during parsing.
                        this.FileName = input.ReadString();
                        break;
                    case 72:
                        this.ExportCode1 = input.ReadBool();
                        break;
                    case 80:
                        this.ExportCode2 = input.ReadBool();
                        break;
                    case 90:
                        {
                            long? value = _single_idPayExportConfiguration_codec.Read(ref input);
                            if (!this.idPayExportConfiguration_.HasValue || value != 0L)
                                this.IdPayExportConfiguration = value;
                            break;
                        }
                    case 96:
                        this.CreateAsProcessTask = input.ReadBool();
                        break;
                    case 104:
                        this.IdUser = input.ReadInt64();
                        break;
                    default:
                        // Any other tag, including a known field number sent with an unexpected
                        // wire type, is read and stored in _unknownFields rather than rejected.
                        this._unknownFields = UnknownFieldSet.MergeFieldFrom(this._unknownFields, ref input);
                        break;
                }
            }
        }
    }
}
