/*
 * Defines four protobuf message classes for the recalculation-condition service calls: a request
 * and response for fetching a list of conditions by company group, and a request and response for
 * fetching one condition by id. Each class keeps its own field values plus an UnknownFieldSet, so
 * tags it does not recognise survive a parse and re-serialise. Serialisation always goes through
 * the IBufferMessage entry points: WriteTo and MergeFrom(CodedInputStream) forward to
 * InternalWriteTo and InternalMergeFrom. CalculateSize must follow the same rules as
 * InternalWriteTo, so that a field skipped on write is also skipped when sizing. The two response
 * types carry RecalculationConditionDto values, which they copy, compare and merge by calling that
 * type's own Clone, Equals and MergeFrom.
 */
using Google.Protobuf.Collections;
using System;
using System.Diagnostics;
using Google.Protobuf.Reflection;

namespace Zenrinia.Grpc.Services.Recalculations.RecalculationCondition {
    /// <summary>
    /// Request message carrying a single int64 company-group id as field 1; proto3 rules apply, so
    /// the value 0 is never written and cannot be told apart from "not set".
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class GetRecalculationConditionsRequest : Google.Protobuf.IMessage<GetRecalculationConditionsRequest>,
        Google.Protobuf.IMessage,
        IEquatable<GetRecalculationConditionsRequest>,
        Google.Protobuf.IDeepCloneable<GetRecalculationConditionsRequest>,
        Google.Protobuf.IBufferMessage {
        /// <summary>
        /// Collects fields read from the wire whose tags this class does not handle; stays null
        /// until the first such field is met, and every member below checks for null before using
        /// it.
        /// </summary>
        private Google.Protobuf.UnknownFieldSet _unknownFields;
        public const int IdCompaniesGroupFieldNumber = 1;
        /// <summary>
        /// Backing store for field 1; starts at 0, which counts as absent for writing, sizing and
        /// merging.
        /// </summary>
        private long idCompaniesGroup_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.MessageParser<GetRecalculationConditionsRequest> Parser {
            get { return _parser; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get { return RecalculationConditionReflection.Descriptor.MessageTypes[3]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetRecalculationConditionsRequest() {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetRecalculationConditionsRequest(GetRecalculationConditionsRequest other) : this() {
            idCompaniesGroup_ = other.idCompaniesGroup_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetRecalculationConditionsRequest Clone() {
            return new GetRecalculationConditionsRequest(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long IdCompaniesGroup {
            get { return idCompaniesGroup_; }
            set { idCompaniesGroup_ = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            // The "as" cast turns a null or a value of another type into null, which the typed
            // overload below answers with false.
            return Equals(other as GetRecalculationConditionsRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(GetRecalculationConditionsRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }

            if (ReferenceEquals(other, this)) {
                return true;
            }

            if (IdCompaniesGroup != other.IdCompaniesGroup) return false;
            // The static object.Equals used here treats two null sets as equal and a null against
            // a non-null set as unequal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (IdCompaniesGroup != 0L) hash ^= IdCompaniesGroup.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }

            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            // Gives the message's JSON form for diagnostics; the DebuggerDisplay attribute on the
            // class shows this same string in the debugger.
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            // Hands off to the buffer path, which ends up in InternalWriteTo below.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
            if (IdCompaniesGroup != 0L) {
                // Tag 8 is field 1 shifted left by three with wire type 0 (varint): (1 << 3) | 0 =
                // 8.
                output.WriteRawTag(8);
                output.WriteInt64(IdCompaniesGroup);
            }

            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (IdCompaniesGroup != 0L) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(IdCompaniesGroup);
            }

            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }

            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(GetRecalculationConditionsRequest other) {
            if (other == null) {
                return;
            }

            if (other.IdCompaniesGroup != 0L) {
                IdCompaniesGroup = other.IdCompaniesGroup;
            }

            // Unknown fields from both messages are combined, not replaced.
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            // Hands off to the buffer path, which ends up in InternalMergeFrom below; fields
            // already set on this instance are overwritten or combined, not reset first.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        // Any tag other than 8, including field 1 sent with a different wire type,
                        // is stored in the unknown-field set instead of being dropped.
                        _unknownFields =
                            Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8: {
                        // If tag 8 appears more than once, each read overwrites the last, so the
                        // final value in the stream wins.
                        IdCompaniesGroup = input.ReadInt64();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Factory for the shared Parser; each parse starts from a fresh empty request.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<GetRecalculationConditionsRequest> _parser =
            new Google.Protobuf.MessageParser<GetRecalculationConditionsRequest>(() => new GetRecalculationConditionsRequest());
    }

    /// <summary>
    /// Response message holding a repeated list of RecalculationConditionDto items as field 1.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class GetRecalculationConditionsResponse : Google.Protobuf.IMessage<GetRecalculationConditionsResponse>,
        Google.Protobuf.IMessage,
        IEquatable<GetRecalculationConditionsResponse>,
        Google.Protobuf.IDeepCloneable<GetRecalculationConditionsResponse>,
        Google.Protobuf.IBufferMessage {
        private Google.Protobuf.UnknownFieldSet _unknownFields;
        public const int RecalculationConditionsFieldNumber = 1;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.MessageParser<GetRecalculationConditionsResponse> Parser {
            get { return _parser; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            // Uses index 4 of the RecalculationConditionReflection descriptor's message list, the
            // entry right after the list request's.
            get { return RecalculationConditionReflection.Descriptor.MessageTypes[4]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        /// <summary>
        /// Readonly and built at construction, so the list is never null; an empty list means
        /// nothing is written for field 1.
        /// </summary>
        private readonly RepeatedField<Zenrinia.Grpc.Model.Recalculations.RecalculationConditionDto> recalculationConditions_ =
            new RepeatedField<Zenrinia.Grpc.Model.Recalculations.RecalculationConditionDto>();

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetRecalculationConditionsResponse() {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetRecalculationConditionsResponse(GetRecalculationConditionsResponse other) : this() {
            // The list is cloned instead of shared, so adding to or removing from the copy's list
            // leaves the source's list unchanged.
            recalculationConditions_ = other.recalculationConditions_.Clone();
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetRecalculationConditionsResponse Clone() {
            return new GetRecalculationConditionsResponse(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public RepeatedField<Zenrinia.Grpc.Model.Recalculations.RecalculationConditionDto> RecalculationConditions {
            get { return recalculationConditions_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetRecalculationConditionsResponse);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(GetRecalculationConditionsResponse other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }

            if (ReferenceEquals(other, this)) {
                return true;
            }

            // RepeatedField equality compares count and then elements in order, so the same items
            // in a different order are unequal.
            if (!recalculationConditions_.Equals(other.recalculationConditions_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            // Always folded in, because an empty list still has a hash and the list can never be
            // null.
            hash ^= recalculationConditions_.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }

            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
            // The codec writes each item as its own tag-10 entry followed by a length prefix and
            // the item's bytes; an empty list writes nothing.
            recalculationConditions_.WriteTo(ref output, _repeated_recalculationConditions_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            // Sums, for each item, one tag byte, the length prefix and the item's encoded size.
            // Example: two items of 5 and 200 bytes give (1+1+5) + (1+2+200) = 210.
            size += recalculationConditions_.CalculateSize(_repeated_recalculationConditions_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }

            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(GetRecalculationConditionsResponse other) {
            if (other == null) {
                return;
            }

            // Adds the source's item objects themselves to this list rather than copies of them.
            recalculationConditions_.Add(other.recalculationConditions_);
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        _unknownFields =
                            Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // Tag 10 is field 1 with wire type 2 (length-delimited); each occurrence
                        // appends one more item, so items spread through the stream are gathered
                        // in arrival order.
                        recalculationConditions_.AddEntriesFrom(ref input, _repeated_recalculationConditions_codec);
                        break;
                    }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<GetRecalculationConditionsResponse> _parser =
            new Google.Protobuf.MessageParser<GetRecalculationConditionsResponse>(() => new GetRecalculationConditionsResponse());

        /// <summary>
        /// Codec for the list: tag 10 on each item, which is decoded with
        /// RecalculationConditionDto.Parser; InternalWriteTo, CalculateSize and InternalMergeFrom
        /// all rely on it.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<Zenrinia.Grpc.Model.Recalculations.RecalculationConditionDto>
            _repeated_recalculationConditions_codec = Google.Protobuf.FieldCodec
                .ForMessage(10, Zenrinia.Grpc.Model.Recalculations.RecalculationConditionDto.Parser);
    }

    /// <summary>
    /// Request message naming one recalculation condition by its int64 id in field 1, with the same
    /// zero-means-absent handling as the group request.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class GetRecalculationConditionRequest : Google.Protobuf.IMessage<GetRecalculationConditionRequest>,
        Google.Protobuf.IMessage,
        IEquatable<GetRecalculationConditionRequest>,
        Google.Protobuf.IDeepCloneable<GetRecalculationConditionRequest>,
        Google.Protobuf.IBufferMessage {
        private Google.Protobuf.UnknownFieldSet _unknownFields;
        public const int IdFieldNumber = 1;
        private long id_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.MessageParser<GetRecalculationConditionRequest> Parser {
            get { return _parser; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            // Index 5 of the RecalculationConditionReflection descriptor's message list.
            get { return RecalculationConditionReflection.Descriptor.MessageTypes[5]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetRecalculationConditionRequest() {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetRecalculationConditionRequest(GetRecalculationConditionRequest other) : this() {
            // Plain value copy of the id; the unknown fields get a separate copy.
            id_ = other.id_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetRecalculationConditionRequest Clone() {
            return new GetRecalculationConditionRequest(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long Id {
            get { return id_; }
            set { id_ = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetRecalculationConditionRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(GetRecalculationConditionRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }

            if (ReferenceEquals(other, this)) {
                return true;
            }

            if (Id != other.Id) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            // A zero id is left out of the hash, which matches Equals because every zero-id
            // message has the same id.
            if (Id != 0L) hash ^= Id.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }

            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
            // Tag 8 again: field 1 as a varint, written only when the id is non-zero.
            if (Id != 0L) {
                output.WriteRawTag(8);
                output.WriteInt64(Id);
            }

            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            // Example: Id = 1 costs 1 tag byte plus 1 varint byte, so the message size is 2 when
            // there are no unknown fields.
            if (Id != 0L) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Id);
            }

            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }

            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(GetRecalculationConditionRequest other) {
            if (other == null) {
                return;
            }

            // A zero id in the source cannot clear a non-zero id already held here.
            if (other.Id != 0L) {
                Id = other.Id;
            }

            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        _unknownFields =
                            Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8: {
                        // Last occurrence of tag 8 in the stream decides the id.
                        Id = input.ReadInt64();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Factory for the shared Parser; each parse starts from a fresh empty request.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<GetRecalculationConditionRequest> _parser =
            new Google.Protobuf.MessageParser<GetRecalculationConditionRequest>(() =>
                new GetRecalculationConditionRequest());
    }

    /// <summary>
    /// Response message holding at most one RecalculationConditionDto in field 1; a null reference
    /// means the field is absent.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class GetRecalculationConditionResponse : Google.Protobuf.IMessage<GetRecalculationConditionResponse>,
        Google.Protobuf.IMessage,
        IEquatable<GetRecalculationConditionResponse>,
        Google.Protobuf.IDeepCloneable<GetRecalculationConditionResponse>,
        Google.Protobuf.IBufferMessage {
        private Google.Protobuf.UnknownFieldSet _unknownFields;
        public const int RecalculationConditionFieldNumber = 1;
        /// <summary>
        /// Null until set or parsed; every member below checks it before use.
        /// </summary>
        private Zenrinia.Grpc.Model.Recalculations.RecalculationConditionDto recalculationCondition_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.MessageParser<GetRecalculationConditionResponse> Parser {
            get { return _parser; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get { return RecalculationConditionReflection.Descriptor.MessageTypes[6]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetRecalculationConditionResponse() {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetRecalculationConditionResponse(GetRecalculationConditionResponse other) : this() {
            // Deep-copies the nested DTO through its own Clone, so changing the copy's DTO leaves
            // the original's untouched; null stays null.
            recalculationCondition_ =
                other.recalculationCondition_ != null ? other.recalculationCondition_.Clone() : null;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetRecalculationConditionResponse Clone() {
            return new GetRecalculationConditionResponse(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Zenrinia.Grpc.Model.Recalculations.RecalculationConditionDto RecalculationCondition {
            get { return recalculationCondition_; }
            set { recalculationCondition_ = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetRecalculationConditionResponse);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(GetRecalculationConditionResponse other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }

            if (ReferenceEquals(other, this)) {
                return true;
            }

            // Static object.Equals copes with either side being null, then defers to the DTO's own
            // Equals for a field-by-field comparison.
            if (!object.Equals(RecalculationCondition, other.RecalculationCondition)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            // The DTO's hash is used only when one is present, so a missing DTO and an empty one
            // can hash differently, just as Equals tells them apart.
            if (recalculationCondition_ != null) hash ^= RecalculationCondition.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }

            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
            // Written only when a DTO is present; tag 10 marks field 1 as length-delimited and
            // WriteMessage adds the length prefix before the DTO's bytes.
            if (recalculationCondition_ != null) {
                output.WriteRawTag(10);
                output.WriteMessage(RecalculationCondition);
            }

            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (recalculationCondition_ != null) {
                // One tag byte plus ComputeMessageSize, which counts the length prefix and the
                // DTO's body. Example: a 130-byte DTO needs a 2-byte prefix, giving 1 + 2 + 130 =
                // 133.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(RecalculationCondition);
            }

            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }

            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(GetRecalculationConditionResponse other) {
            if (other == null) {
                return;
            }

            // Nested merge rather than replacement: an empty DTO is created if needed and the
            // source's DTO is merged into it, so fields the source leaves at default keep their
            // current values here.
            if (other.recalculationCondition_ != null) {
                if (recalculationCondition_ == null) {
                    RecalculationCondition = new Zenrinia.Grpc.Model.Recalculations.RecalculationConditionDto();
                }

                RecalculationCondition.MergeFrom(other.RecalculationCondition);
            }

            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // When tag 10 appears, the nested message is merged into any DTO already
                        // held, so several tag-10 entries in one stream combine into a single DTO
                        // instead of the last one winning.
                        if (recalculationCondition_ == null) {
                            RecalculationCondition = new Zenrinia.Grpc.Model.Recalculations.RecalculationConditionDto();
                        }

                        input.ReadMessage(RecalculationCondition);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Factory for the shared Parser; each parse starts from a fresh response whose DTO is
        /// null.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<GetRecalculationConditionResponse> _parser =
            new Google.Protobuf.MessageParser<GetRecalculationConditionResponse>(() =>
                new GetRecalculationConditionResponse());
    }
}
