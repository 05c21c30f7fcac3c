/*
 * Defines a protobuf message for one expense entry, with scalar ids, a year and a month, a
 * description, an approval state, optional nested timestamps and decimals, two nullable wrapped
 * user ids and an attachments flag. Property setters fill the fields. InternalWriteTo emits each
 * field that is not at its default in ascending field-number order, and CalculateSize must mirror
 * exactly the same checks so the length prefix matches the bytes written. InternalMergeFrom reads
 * tags back until the input ends. MergeFrom(other) overlays only the non-default fields of another
 * instance. Equals, GetHashCode and Clone all walk the same field list, so adding a field means
 * touching every one of them.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using pb = global::Google.Protobuf;

namespace Zenrinia.Grpc.Model.Jobs
{
    /// <summary>
    /// The debugger shows the JSON produced by ToString, so nested timestamps and decimals appear
    /// inline instead of as bare type names.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class ExpenseEntryInfoDto : pb::IMessage<ExpenseEntryInfoDto>
                                                      , pb::IBufferMessage
    {
        /// <summary>
        /// One parser is shared by all callers; its factory builds a fresh empty instance for every
        /// parse, so parsed messages never share state.
        /// </summary>
        private static readonly pb::MessageParser<ExpenseEntryInfoDto> _parser = new pb::MessageParser<ExpenseEntryInfoDto>(() => new ExpenseEntryInfoDto());

        /// <summary>
        /// Holds any tags read from the wire that this class does not recognise, so they survive a
        /// parse, copy, merge and re-serialize. It stays null until the first unknown tag arrives.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<ExpenseEntryInfoDto> Parser
        {
            get
            {
                return _parser;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::Reflection.MessageDescriptor Descriptor
        {
            get
            {
                // Resolves to the first message type declared in the file descriptor exposed by
                // ExpenseEntryInfoReflection, so the order of messages in that descriptor must
                // stay in step with this class.
                return global::Zenrinia.Grpc.Model.Jobs.ExpenseEntryInfoReflection.Descriptor.MessageTypes[0];
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pb::Reflection.MessageDescriptor pb::IMessage.Descriptor => Descriptor;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ExpenseEntryInfoDto()
        {
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ExpenseEntryInfoDto(ExpenseEntryInfoDto other) : this()
        {
            id_ = other.id_;
            year_ = other.year_;
            month_ = other.month_;
            // A null nested field stays null, so the copy keeps the same present-or-absent state
            // that InternalWriteTo and Equals look at.
            entryDate_ = other.entryDate_ != null
                             ? other.entryDate_.Clone()
                             : null;
            idEmployee_ = other.idEmployee_;
            idJob_ = other.idJob_;
            idExpenseCausal_ = other.idExpenseCausal_;
            quantity_ = other.quantity_ != null
                            ? other.quantity_.Clone()
                            : null;
            amount_ = other.amount_ != null
                          ? other.amount_.Clone()
                          : null;
            description_ = other.description_;
            idCustomer_ = other.idCustomer_;
            approvalState_ = other.approvalState_;
            approvalDateTime_ = other.approvalDateTime_ != null
                                    ? other.approvalDateTime_.Clone()
                                    : null;
            created_ = other.created_ != null
                           ? other.created_.Clone()
                           : null;
            updated_ = other.updated_ != null
                           ? other.updated_.Clone()
                           : null;
            // The nullable user ids are copied through their properties, and null is kept as null,
            // so an absent wrapper stays distinct from a wrapped zero.
            IdUserCreated = other.IdUserCreated;
            IdUserUpdated = other.IdUserUpdated;
            hasAttachments_ = other.hasAttachments_;
            // Unknown fields are cloned along with the known ones, so Equals on the copy returns
            // true against the source.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ExpenseEntryInfoDto Clone()
        {
            // Returns a deep copy built by the copy constructor above.
            return new ExpenseEntryInfoDto(this);
        }

        /// <summary>Field number for the "Id" field.</summary>
        public const int IdFieldNumber = 1;
        private long id_;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long Id
        {
            get
            {
                return id_;
            }
            set
            {
                id_ = value;
            }
        }

        /// <summary>Field number for the "Year" field.</summary>
        public const int YearFieldNumber = 2;
        private int year_;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int Year
        {
            get
            {
                return year_;
            }
            set
            {
                year_ = value;
            }
        }

        /// <summary>Field number for the "Month" field.</summary>
        public const int MonthFieldNumber = 3;
        private int month_;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int Month
        {
            get
            {
                return month_;
            }
            set
            {
                month_ = value;
            }
        }

        /// <summary>Field number for the "EntryDate" field.</summary>
        public const int EntryDateFieldNumber = 4;
        /// <summary>
        /// Null means the timestamp is absent. The write, size, hash and merge code all test the
        /// backing field for null rather than the property.
        /// </summary>
        private global::Google.Protobuf.WellKnownTypes.Timestamp entryDate_;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.WellKnownTypes.Timestamp EntryDate
        {
            get
            {
                return entryDate_;
            }
            set
            {
                entryDate_ = value;
            }
        }

        /// <summary>Field number for the "IdEmployee" field.</summary>
        public const int IdEmployeeFieldNumber = 5;
        private long idEmployee_;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long IdEmployee
        {
            get
            {
                return idEmployee_;
            }
            set
            {
                idEmployee_ = value;
            }
        }

        /// <summary>Field number for the "IdJob" field.</summary>
        public const int IdJobFieldNumber = 6;
        private long idJob_;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long IdJob
        {
            get
            {
                return idJob_;
            }
            set
            {
                idJob_ = value;
            }
        }

        /// <summary>Field number for the "IdExpenseCausal" field.</summary>
        public const int IdExpenseCausalFieldNumber = 7;
        private long idExpenseCausal_;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long IdExpenseCausal
        {
            get
            {
                return idExpenseCausal_;
            }
            set
            {
                idExpenseCausal_ = value;
            }
        }

        /// <summary>Field number for the "Quantity" field.</summary>
        public const int QuantityFieldNumber = 8;
        /// <summary>
        /// Null means no quantity was sent. A present GrpcDecimal is always serialized, even if its
        /// own fields are all zero.
        /// </summary>
        private global::Zenrinia.Grpc.CustomTypes.GrpcDecimal quantity_;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Zenrinia.Grpc.CustomTypes.GrpcDecimal Quantity
        {
            get
            {
                return quantity_;
            }
            set
            {
                quantity_ = value;
            }
        }

        /// <summary>Field number for the "Amount" field.</summary>
        public const int AmountFieldNumber = 9;
        private global::Zenrinia.Grpc.CustomTypes.GrpcDecimal amount_;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Zenrinia.Grpc.CustomTypes.GrpcDecimal Amount
        {
            get
            {
                return amount_;
            }
            set
            {
                amount_ = value;
            }
        }

        /// <summary>Field number for the "Description" field.</summary>
        public const int DescriptionFieldNumber = 10;
        /// <summary>
        /// Starts as the empty string and the setter rejects null, so Description is never null and
        /// the Length checks in the write, size and hash code need no null guard.
        /// </summary>
        private string description_ = "";

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Description
        {
            get
            {
                return description_;
            }
            set
            {
                // CheckNotNull throws ArgumentNullException for a null value, which keeps the
                // never-null rule for this field.
                description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "IdCustomer" field.</summary>
        public const int IdCustomerFieldNumber = 11;
        private long idCustomer_;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long IdCustomer
        {
            get
            {
                return idCustomer_;
            }
            set
            {
                idCustomer_ = value;
            }
        }

        /// <summary>Field number for the "ApprovalState" field.</summary>
        public const int ApprovalStateFieldNumber = 12;
        /// <summary>
        /// Undefined is the default. When this field holds Undefined it is left out of the wire
        /// output, the size and the hash.
        /// </summary>
        private global::Zenrinia.Grpc.Model.Jobs.ExpenseApprovalState approvalState_ = global::Zenrinia.Grpc.Model.Jobs.ExpenseApprovalState.Undefined;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Zenrinia.Grpc.Model.Jobs.ExpenseApprovalState ApprovalState
        {
            get
            {
                return approvalState_;
            }
            set
            {
                approvalState_ = value;
            }
        }

        /// <summary>Field number for the "ApprovalDateTime" field.</summary>
        public const int ApprovalDateTimeFieldNumber = 13;
        private global::Google.Protobuf.WellKnownTypes.Timestamp approvalDateTime_;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.WellKnownTypes.Timestamp ApprovalDateTime
        {
            get
            {
                return approvalDateTime_;
            }
            set
            {
                approvalDateTime_ = value;
            }
        }

        /// <summary>Field number for the "Created" field.</summary>
        public const int CreatedFieldNumber = 14;
        private global::Google.Protobuf.WellKnownTypes.Timestamp created_;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.WellKnownTypes.Timestamp Created
        {
            get
            {
                return created_;
            }
            set
            {
                created_ = value;
            }
        }

        /// <summary>Field number for the "Updated" field.</summary>
        public const int UpdatedFieldNumber = 15;
        private global::Google.Protobuf.WellKnownTypes.Timestamp updated_;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.WellKnownTypes.Timestamp Updated
        {
            get
            {
                return updated_;
            }
            set
            {
                updated_ = value;
            }
        }

        /// <summary>Field number for the "IdUserCreated" field.</summary>
        public const int IdUserCreatedFieldNumber = 16;

        /// <summary>
        /// The codec writes the nullable long as an Int64Value wrapper message under tag 130, which
        /// is field 16 shifted left by three with wire type 2 (length-delimited). Because 130 is
        /// above 127, the tag takes two varint bytes.
        /// </summary>
        private static readonly pb::FieldCodec<long?> _single_idUserCreated_codec = pb::FieldCodec.ForStructWrapper<long>(130);

        /// <summary>
        /// Null means absent. A non-null value is written even when it is 0, unlike Id, so a
        /// wrapped zero stays distinct from "not set".
        /// </summary>
        private long? idUserCreated_;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long? IdUserCreated
        {
            get
            {
                return idUserCreated_;
            }
            set
            {
                idUserCreated_ = value;
            }
        }

        /// <summary>Field number for the "IdUserUpdated" field.</summary>
        public const int IdUserUpdatedFieldNumber = 17;

        /// <summary>
        /// Same wrapper scheme as field 16, under tag 138, which is field 17 shifted left by three
        /// with wire type 2.
        /// </summary>
        private static readonly pb::FieldCodec<long?> _single_idUserUpdated_codec = pb::FieldCodec.ForStructWrapper<long>(138);

        private long? idUserUpdated_;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long? IdUserUpdated
        {
            get
            {
                return idUserUpdated_;
            }
            set
            {
                idUserUpdated_ = value;
            }
        }

        /// <summary>Field number for the "HasAttachments" field.</summary>
        public const int HasAttachmentsFieldNumber = 18;
        /// <summary>
        /// False is the default and is never written. Only true reaches the wire.
        /// </summary>
        private bool hasAttachments_;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool HasAttachments
        {
            get
            {
                return hasAttachments_;
            }
            set
            {
                hasAttachments_ = value;
            }
        }


        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            // Any argument that is not an ExpenseEntryInfoDto becomes null through the as cast, so
            // the typed overload returns false for it.
            return Equals(other as ExpenseEntryInfoDto);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(ExpenseEntryInfoDto other)
        {
            // Null is never equal. The same reference returns true at once, without comparing any
            // field.
            if (ReferenceEquals(other, null))
                return false;

            if (ReferenceEquals(other, this))
                return true;

            if (Id != other.Id)
                return false;

            if (Year != other.Year)
                return false;

            if (Month != other.Month)
                return false;

            // object.Equals treats two null timestamps as equal and a null against a present one
            // as unequal, so presence counts as well as value.
            if (!object.Equals(EntryDate, other.EntryDate))
                return false;

            if (IdEmployee != other.IdEmployee)
                return false;

            if (IdJob != other.IdJob)
                return false;

            if (IdExpenseCausal != other.IdExpenseCausal)
                return false;

            if (!object.Equals(Quantity, other.Quantity))
                return false;

            if (!object.Equals(Amount, other.Amount))
                return false;

            if (Description != other.Description)
                return false;

            if (IdCustomer != other.IdCustomer)
                return false;

            if (ApprovalState != other.ApprovalState)
                return false;

            if (!object.Equals(ApprovalDateTime, other.ApprovalDateTime))
                return false;

            if (!object.Equals(Created, other.Created))
                return false;

            if (!object.Equals(Updated, other.Updated))
                return false;

            // The comparison uses lifted nullable equality, so null versus 0 is unequal, which
            // matches how the two states are written differently.
            if (IdUserCreated != other.IdUserCreated)
                return false;

            if (IdUserUpdated != other.IdUserUpdated)
                return false;

            if (HasAttachments != other.HasAttachments)
                return false;

            // Two instances that match on every known field still differ if one carries unknown
            // fields the other lacks.
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            // The hash starts at 1 and XORs in each field that is not at its default. A field at
            // its default adds nothing, so an empty message hashes to 1. Equal instances share the
            // same defaults, which keeps the hash consistent with Equals.
            var hash = 1;
            if (Id != 0L)
                hash ^= Id.GetHashCode();

            if (Year != 0)
                hash ^= Year.GetHashCode();

            if (Month != 0)
                hash ^= Month.GetHashCode();

            if (entryDate_ != null)
                hash ^= EntryDate
                       .GetHashCode();

            if (IdEmployee != 0L)
                hash ^= IdEmployee.GetHashCode();

            if (IdJob != 0L)
                hash ^= IdJob.GetHashCode();

            if (IdExpenseCausal != 0L)
                hash ^= IdExpenseCausal.GetHashCode();

            if (quantity_ != null)
                hash ^= Quantity.GetHashCode();

            if (amount_ != null)
                hash ^= Amount.GetHashCode();

            // An empty description is skipped here, the same test InternalWriteTo uses.
            if (Description.Length != 0)
                hash ^= Description.GetHashCode();

            if (IdCustomer != 0L)
                hash ^= IdCustomer.GetHashCode();

            if (ApprovalState != global::Zenrinia.Grpc.Model.Jobs.ExpenseApprovalState.Undefined)
                hash ^= ApprovalState.GetHashCode();

            if (approvalDateTime_ != null)
                hash ^= ApprovalDateTime
                       .GetHashCode();

            if (created_ != null)
                hash ^= Created
                       .GetHashCode();

            if (updated_ != null)
                hash ^= Updated
                       .GetHashCode();

            // A wrapped zero still changes the hash, because the test is for null and not for
            // zero.
            if (idUserCreated_ != null)
                hash ^= IdUserCreated.GetHashCode();

            if (idUserUpdated_ != null)
                hash ^= IdUserUpdated.GetHashCode();

            if (HasAttachments != false)
                hash ^= HasAttachments.GetHashCode();

            // Unknown fields take part in the hash, matching their role in Equals.
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();

            return hash;
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString()
        {
            // Formats the message as JSON text for logs and the debugger view. It is not the
            // binary wire form.
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // WriteRawMessage calls back into InternalWriteTo below through IBufferMessage, so all
            // field encoding happens there.
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            // Each tag equals the field number shifted left by three, OR'd with the wire type. For
            // Id, field 1 with wire type 0 (varint) gives tag 8. A field at its default is skipped
            // entirely, so a fresh instance serializes to no bytes besides any unknown fields.
            if (Id != 0L)
            {
                output.WriteRawTag(8);
                output.WriteInt64(Id);
            }

            if (Year != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(Year);
            }

            if (Month != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(Month);
            }

            if (entryDate_ != null)
            {
                // Tag 34 is field 4 with wire type 2. WriteMessage writes the timestamp's length
                // and then its bytes, and that length comes from the nested message's own size
                // calculation.
                output.WriteRawTag(34);
                output.WriteMessage(EntryDate);
            }

            if (IdEmployee != 0L)
            {
                output.WriteRawTag(40);
                output.WriteInt64(IdEmployee);
            }

            if (IdJob != 0L)
            {
                output.WriteRawTag(48);
                output.WriteInt64(IdJob);
            }

            if (IdExpenseCausal != 0L)
            {
                output.WriteRawTag(56);
                output.WriteInt64(IdExpenseCausal);
            }

            if (quantity_ != null)
            {
                output.WriteRawTag(66);
                output.WriteMessage(Quantity);
            }

            if (amount_ != null)
            {
                output.WriteRawTag(74);
                output.WriteMessage(Amount);
            }

            if (Description.Length != 0)
            {
                output.WriteRawTag(82);
                output.WriteString(Description);
            }

            if (IdCustomer != 0L)
            {
                output.WriteRawTag(88);
                output.WriteInt64(IdCustomer);
            }

            if (ApprovalState != global::Zenrinia.Grpc.Model.Jobs.ExpenseApprovalState.Undefined)
            {
                output.WriteRawTag(96);
                // The enum is written as its integer value in varint form. A value that is not
                // declared in ExpenseApprovalState is still written if it is not Undefined.
                output.WriteEnum((int) ApprovalState);
            }

            if (approvalDateTime_ != null)
            {
                output.WriteRawTag(106);
                output.WriteMessage(ApprovalDateTime);
            }

            if (created_ != null)
            {
                output.WriteRawTag(114);
                output.WriteMessage(Created);
            }

            if (updated_ != null)
            {
                output.WriteRawTag(122);
                output.WriteMessage(Updated);
            }

            // The codec writes its two-byte tag and then the wrapper message. Only null skips the
            // field, so a value of 0 is still emitted.
            if (idUserCreated_ != null)
                _single_idUserCreated_codec.WriteTagAndValue(ref output, IdUserCreated);

            if (idUserUpdated_ != null)
                _single_idUserUpdated_codec.WriteTagAndValue(ref output, IdUserUpdated);

            if (HasAttachments != false)
            {
                // Tag 144 is field 18 with wire type 0. Because 144 is above 127, its varint form
                // is the two bytes 144 and 1, written here as raw bytes.
                output.WriteRawTag(144, 1);
                output.WriteBool(HasAttachments);
            }

            // Unknown fields are appended last, after all known fields, so a round trip keeps them
            // but not in their original position.
            if (_unknownFields != null) 
                _unknownFields.WriteTo(ref output);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            // Every branch here must match the write condition and the byte count of the same
            // field in InternalWriteTo. A mismatch would give a wrong length prefix when this
            // message is nested inside another.
            var size = 0;
            // Fields 1 to 15 have tags below 128 and so need one tag byte. For example, Id = 300
            // needs a two-byte varint, giving 1 + 2 = 3 bytes. A negative Id always needs ten
            // varint bytes.
            if (Id != 0L)
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);

            if (Year != 0)
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Year);

            if (Month != 0)
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Month);

            if (entryDate_ != null)
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(EntryDate);

            if (IdEmployee != 0L)
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdEmployee);

            if (IdJob != 0L)
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdJob);

            if (IdExpenseCausal != 0L)
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdExpenseCausal);

            if (quantity_ != null)
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Quantity);

            if (amount_ != null)
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Amount);

            if (Description.Length != 0)
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);

            if (IdCustomer != 0L)
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdCustomer);

            if (ApprovalState != global::Zenrinia.Grpc.Model.Jobs.ExpenseApprovalState.Undefined)
                size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ApprovalState);

            if (approvalDateTime_ != null)
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(ApprovalDateTime);

            if (created_ != null)
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Created);

            if (updated_ != null)
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Updated);

            // CalculateSizeWithTag already counts the two tag bytes, the length byte and the inner
            // wrapper, so no extra one is added here.
            if (idUserCreated_ != null)
                size += _single_idUserCreated_codec.CalculateSizeWithTag(IdUserCreated);

            if (idUserUpdated_ != null)
                size += _single_idUserUpdated_codec.CalculateSizeWithTag(IdUserUpdated);

            // Two bytes for the 144,1 tag plus one byte for the encoded true.
            if (HasAttachments != false)
                size += 2 + 1;

            // Unknown fields count toward the size because InternalWriteTo writes them too.
            if (_unknownFields != null)
                size += _unknownFields.CalculateSize();

            return size;
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(ExpenseEntryInfoDto other)
        {
            // Merging a null source is a no-op and does not throw.
            if (other == null)
            {
                return;
            }

            // Scalars are copied only when the source holds a non-default value. For example,
            // merging a source whose Year is 0 keeps this instance's Year, so a merge can never
            // reset a field to its default.
            if (other.Id != 0L)
                Id = other.Id;

            if (other.Year != 0)
                Year = other.Year;

            if (other.Month != 0)
                Month = other.Month;

            // A present nested timestamp is merged into this instance's own timestamp, which is
            // created first if absent, rather than shared by reference. Later edits to the source
            // therefore do not leak into this instance.
            if (other.entryDate_ != null)
            {
                if (entryDate_ == null)
                {
                    EntryDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                }

                // The merge is field by field inside the timestamp, so its own non-default fields
                // from the source overwrite those already here.
                EntryDate.MergeFrom(other.EntryDate);
            }

            if (other.IdEmployee != 0L)
                IdEmployee = other.IdEmployee;

            if (other.IdJob != 0L)
                IdJob = other.IdJob;

            if (other.IdExpenseCausal != 0L)
                IdExpenseCausal = other.IdExpenseCausal;

            if (other.quantity_ != null)
            {
                if (quantity_ == null)
                {
                    Quantity = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
                }

                Quantity.MergeFrom(other.Quantity);
            }

            if (other.amount_ != null)
            {
                if (amount_ == null)
                {
                    Amount = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
                }

                Amount.MergeFrom(other.Amount);
            }

            // An empty source description leaves the current one in place.
            if (other.Description.Length != 0)
                Description = other.Description;

            if (other.IdCustomer != 0L)
                IdCustomer = other.IdCustomer;

            if (other.ApprovalState != global::Zenrinia.Grpc.Model.Jobs.ExpenseApprovalState.Undefined)
                ApprovalState = other.ApprovalState;

            if (other.approvalDateTime_ != null)
            {
                if (approvalDateTime_ == null)
                {
                    ApprovalDateTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                }

                ApprovalDateTime.MergeFrom(other.ApprovalDateTime);
            }

            if (other.created_ != null)
            {
                if (created_ == null)
                {
                    Created = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                }

                Created.MergeFrom(other.Created);
            }

            if (other.updated_ != null)
            {
                if (updated_ == null)
                {
                    Updated = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                }

                Updated.MergeFrom(other.Updated);
            }

            // A present source wrapper replaces an absent one. When both are present, a source
            // value of 0 leaves this instance's value unchanged and any non-zero source value
            // wins. The parse loop applies the same rule for tag 130.
            if (other.idUserCreated_ != null)
            {
                if (idUserCreated_ == null || other.IdUserCreated != 0)
                {
                    IdUserCreated = other.IdUserCreated;
                }
            }

            if (other.idUserUpdated_ != null)
            {
                if (idUserUpdated_ == null || other.IdUserUpdated != 0)
                {
                    IdUserUpdated = other.IdUserUpdated;
                }
            }

            // Only a true from the source is copied, so merging can set the flag but never clear
            // it.
            if (other.HasAttachments != false)
                HasAttachments = other.HasAttachments;

            // Unknown fields from both instances are combined. If neither side has any, the field
            // stays null.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            // ReadRawMessage calls back into InternalMergeFrom below. Reading merges into the
            // existing field values rather than clearing them first.
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input or at the current message limit, which
            // ends the loop. A scalar that appears more than once keeps its last value.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Any tag not listed, including a known field number sent with a different
                        // wire type, is stored in the unknown fields and is not dropped.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;

                    // Tag 8 is field 1 as a varint. The value is assigned even when it is 0, so a
                    // zero on the wire overwrites an earlier non-zero Id from the same input.
                    case 8:
                    {
                        Id = input.ReadInt64();
                        break;
                    }

                    case 16:
                    {
                        Year = input.ReadInt32();
                        break;
                    }

                    case 24:
                    {
                        Month = input.ReadInt32();
                        break;
                    }

                    case 34:
                    {
                        // A repeated occurrence of a message field is merged into the instance
                        // already here, following protobuf rules, instead of replacing it.
                        if (entryDate_ == null)
                        {
                            EntryDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                        }

                        // ReadMessage reads the length prefix and parses only that many bytes into
                        // the nested timestamp.
                        input.ReadMessage(EntryDate);
                        break;
                    }

                    case 40:
                    {
                        IdEmployee = input.ReadInt64();
                        break;
                    }

                    case 48:
                    {
                        IdJob = input.ReadInt64();
                        break;
                    }

                    case 56:
                    {
                        IdExpenseCausal = input.ReadInt64();
                        break;
                    }

                    case 66:
                    {
                        if (quantity_ == null)
                        {
                            Quantity = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
                        }

                        input.ReadMessage(Quantity);
                        break;
                    }

                    case 74:
                    {
                        if (amount_ == null)
                        {
                            Amount = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
                        }

                        input.ReadMessage(Amount);
                        break;
                    }

                    case 82:
                    {
                        Description = input.ReadString();
                        break;
                    }

                    case 88:
                    {
                        IdCustomer = input.ReadInt64();
                        break;
                    }

                    case 96:
                    {
                        // The integer is cast straight to the enum, so undeclared values are kept
                        // as they are and are written back unchanged.
                        ApprovalState = (global::Zenrinia.Grpc.Model.Jobs.ExpenseApprovalState) input.ReadEnum();
                        break;
                    }

                    case 106:
                    {
                        if (approvalDateTime_ == null)
                        {
                            ApprovalDateTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                        }

                        input.ReadMessage(ApprovalDateTime);
                        break;
                    }

                    case 114:
                    {
                        if (created_ == null)
                        {
                            Created = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                        }

                        input.ReadMessage(Created);
                        break;
                    }

                    case 122:
                    {
                        if (updated_ == null)
                        {
                            Updated = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                        }

                        input.ReadMessage(Updated);
                        break;
                    }

                    case 130:
                    {
                        // The codec reads the Int64Value wrapper under tag 130 and yields its
                        // inner long.
                        var value = _single_idUserCreated_codec.Read(ref input);

                        // A decoded 0 only fills an absent value. It does not overwrite a value
                        // already set earlier in the input or before this read.
                        if (idUserCreated_ == null || value != 0)
                            idUserCreated_ = value;

                        break;
                    }

                    case 138:
                    {
                        var value = _single_idUserUpdated_codec.Read(ref input);

                        if (idUserUpdated_ == null || value != 0)
                            idUserUpdated_ = value;

                        break;
                    }

                    // Tag 144 is matched after ReadTag has decoded the two-byte varint into a
                    // single number.
                    case 144:
                    {
                        HasAttachments = input.ReadBool();
                        break;
                    }
                }
            }
        }
    }
}
