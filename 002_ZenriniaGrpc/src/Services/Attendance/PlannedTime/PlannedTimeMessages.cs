/*
 * Defines three Protocol Buffers message classes for reading and saving planned times over gRPC: a
 * query naming employee ids and an optional date range, a reply listing PlannedTimeDto entries,
 * and a save request wrapping a single PlannedTimeDto. Each class has the same parts. A static
 * parser and a reflection descriptor expose the type, and a copy constructor backs Clone. Equality
 * and hashing compare field by field, including unknown fields. Writing goes through
 * CodedOutputStream into InternalWriteTo, and reading goes through ParseContext into
 * InternalMergeFrom, so CalculateSize must count exactly the bytes InternalWriteTo emits.
 */
using Zenrinia.Grpc.Model.Attendance;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Diagnostics;

namespace Zenrinia.Grpc.Services.Attendance.PlannedTime
{
    /// <summary>
    /// Query message: a list of employee ids plus optional from and to timestamps, with null
    /// standing for a date that is not set.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class GetPlannedTimesRequest : IMessage<GetPlannedTimesRequest>, IMessage, IEquatable<GetPlannedTimesRequest>, IDeepCloneable<GetPlannedTimesRequest>, IBufferMessage
    {
        private static readonly MessageParser<GetPlannedTimesRequest> _parser = new MessageParser<GetPlannedTimesRequest>(() => new GetPlannedTimesRequest());
        /// <summary>
        /// Tag 10 is field 1 with the length-delimited wire type, so on write the ids go out packed
        /// into one length-prefixed run instead of one tag per id.
        /// </summary>
        private static readonly FieldCodec<long> _repeated_idEmployees_codec = FieldCodec.ForInt64(10);

        public const int IdEmployeesFieldNumber = 1;
        public const int FromDateFieldNumber = 2;
        public const int ToDateFieldNumber = 3;

        private UnknownFieldSet _unknownFields;
        /// <summary>
        /// Readonly and never null; an empty list means no ids and nothing is written for field 1.
        /// </summary>
        private readonly RepeatedField<long> idEmployees_ = new RepeatedField<long>();
        private Timestamp fromDate_;
        private Timestamp toDate_;

        public GetPlannedTimesRequest()
        {
        }

        public GetPlannedTimesRequest(GetPlannedTimesRequest other) : this()
        {
            // Clones the id list and both timestamps, so changing the copy leaves the source
            // untouched; a null timestamp stays null.
            idEmployees_ = other.idEmployees_.Clone();
            fromDate_ = other.fromDate_ != null ? other.fromDate_.Clone() : null;
            toDate_ = other.toDate_ != null ? other.toDate_.Clone() : null;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public static MessageParser<GetPlannedTimesRequest> Parser => _parser;

        /// <summary>
        /// Looks the descriptor up by position in the generated file descriptor; the index has to
        /// match this message's place there.
        /// </summary>
        public static MessageDescriptor Descriptor => PlannedTimeReflection.Descriptor.MessageTypes[5];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        /// <summary>
        /// No setter: callers fill the list with Add or AddRange instead of replacing it.
        /// </summary>
        public RepeatedField<long> IdEmployees => idEmployees_;

        /// <summary>
        /// The setter keeps the given instance rather than a copy, so later changes to that
        /// Timestamp show up here.
        /// </summary>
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

        public GetPlannedTimesRequest Clone()
        {
            return new GetPlannedTimesRequest(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as GetPlannedTimesRequest);
        }

        /// <summary>
        /// object.Equals returns true when both timestamps are null, so two requests with no dates
        /// and equal id lists compare equal.
        /// </summary>
        public bool Equals(GetPlannedTimesRequest other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (!idEmployees_.Equals(other.idEmployees_))
            {
                return false;
            }
            if (!object.Equals(FromDate, other.FromDate))
            {
                return false;
            }
            if (!object.Equals(ToDate, other.ToDate))
            {
                return false;
            }
            return object.Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            // XORs the field hashes and skips null parts; equal messages get equal hashes, as
            // Equals and dictionary keys require.
            int hash = 1;
            hash ^= idEmployees_.GetHashCode();
            if (fromDate_ != null)
            {
                hash ^= FromDate.GetHashCode();
            }
            if (toDate_ != null)
            {
                hash ^= ToDate.GetHashCode();
            }
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        /// <summary>
        /// Writes fields in ascending field number, then unknown fields, so data read from a newer
        /// schema survives a round trip.
        /// </summary>
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            idEmployees_.WriteTo(ref output, _repeated_idEmployees_codec);
            if (fromDate_ != null)
            {
                // 18 is field 2 with wire type 2 (length-delimited); WriteMessage then adds the
                // length prefix and the timestamp body.
                output.WriteRawTag(18);
                output.WriteMessage(FromDate);
            }
            if (toDate_ != null)
            {
                output.WriteRawTag(26);
                output.WriteMessage(ToDate);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        /// <summary>
        /// Must count exactly the bytes InternalWriteTo emits, because the length prefix of an
        /// enclosing message is taken from this value.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            size += idEmployees_.CalculateSize(_repeated_idEmployees_codec);
            if (fromDate_ != null)
            {
                // The 1 is the single-byte tag 18; ComputeMessageSize covers the length prefix
                // plus the body.
                size += 1 + CodedOutputStream.ComputeMessageSize(FromDate);
            }
            if (toDate_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(ToDate);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// Merges instead of replacing: ids are appended and timestamps are merged field by field.
        /// For example, merging ids [1,2] into ids [3] gives [3,1,2]. A null other is ignored.
        /// </summary>
        public void MergeFrom(GetPlannedTimesRequest other)
        {
            if (other == null)
            {
                return;
            }
            idEmployees_.Add(other.idEmployees_);
            if (other.fromDate_ != null)
            {
                if (fromDate_ == null)
                {
                    // Creates an empty target first so MergeFrom has an instance to merge into;
                    // without it FromDate would be dereferenced as null.
                    FromDate = new Timestamp();
                }
                FromDate.MergeFrom(other.FromDate);
            }
            if (other.toDate_ != null)
            {
                if (toDate_ == null)
                {
                    ToDate = new Timestamp();
                }
                ToDate.MergeFrom(other.ToDate);
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        /// <summary>
        /// ReadTag returns 0 at the end of the message, which ends the loop; when the same field
        /// appears more than once, its data is merged rather than overwritten.
        /// </summary>
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Accepts both encodings of field 1: 8 is one unpacked varint per id, and 10
                    // is a packed run. AddEntriesFrom tells them apart by the tag.
                    case 8:
                    case 10:
                        idEmployees_.AddEntriesFrom(ref input, _repeated_idEmployees_codec);
                        break;
                    case 18:
                        if (fromDate_ == null)
                        {
                            FromDate = new Timestamp();
                        }
                        input.ReadMessage(FromDate);
                        break;
                    case 26:
                        if (toDate_ == null)
                        {
                            ToDate = new Timestamp();
                        }
                        input.ReadMessage(ToDate);
                        break;
                    default:
                        // Tags this message does not know are kept in _unknownFields instead of
                        // being dropped, and InternalWriteTo writes them back out.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Reply message holding only a repeated list of PlannedTimeDto entries; an empty list is valid
    /// and encodes to zero bytes.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class GetPlannedTimesResponse : IMessage<GetPlannedTimesResponse>, IMessage, IEquatable<GetPlannedTimesResponse>, IDeepCloneable<GetPlannedTimesResponse>, IBufferMessage
    {
        private static readonly MessageParser<GetPlannedTimesResponse> _parser = new MessageParser<GetPlannedTimesResponse>(() => new GetPlannedTimesResponse());
        /// <summary>
        /// Field 1 with wire type 2; each PlannedTimeDto is written as its own tagged,
        /// length-prefixed entry and read back with PlannedTimeDto.Parser.
        /// </summary>
        private static readonly FieldCodec<PlannedTimeDto> _repeated_plannedTimes_codec = FieldCodec.ForMessage(10, PlannedTimeDto.Parser);

        public const int PlannedTimesFieldNumber = 1;

        private UnknownFieldSet _unknownFields;
        private readonly RepeatedField<PlannedTimeDto> plannedTimes_ = new RepeatedField<PlannedTimeDto>();

        public GetPlannedTimesResponse()
        {
        }

        public GetPlannedTimesResponse(GetPlannedTimesResponse other) : this()
        {
            plannedTimes_ = other.plannedTimes_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public static MessageParser<GetPlannedTimesResponse> Parser => _parser;

        /// <summary>
        /// Same lookup as the query, at the next position in the generated descriptor.
        /// </summary>
        public static MessageDescriptor Descriptor => PlannedTimeReflection.Descriptor.MessageTypes[6];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public RepeatedField<PlannedTimeDto> PlannedTimes => plannedTimes_;

        public GetPlannedTimesResponse Clone()
        {
            return new GetPlannedTimesResponse(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as GetPlannedTimesResponse);
        }

        public bool Equals(GetPlannedTimesResponse other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // RepeatedField equality compares element by element in order, so the same entries in
            // another order are not equal.
            if (!plannedTimes_.Equals(other.plannedTimes_))
            {
                return false;
            }
            return object.Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            int hash = 1;
            hash ^= plannedTimes_.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        /// <summary>
        /// One tag-plus-message entry per list element, in list order, followed by any unknown
        /// fields.
        /// </summary>
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            plannedTimes_.WriteTo(ref output, _repeated_plannedTimes_codec);
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            size += plannedTimes_.CalculateSize(_repeated_plannedTimes_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        public void MergeFrom(GetPlannedTimesResponse other)
        {
            if (other == null)
            {
                return;
            }
            // Appends the other list's entries; merging two replies with two entries each gives
            // four, with duplicates kept.
            plannedTimes_.Add(other.plannedTimes_);
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                // Tag 10 is the only known field; each occurrence adds one parsed PlannedTimeDto
                // to the list.
                if (tag == 10)
                {
                    plannedTimes_.AddEntriesFrom(ref input, _repeated_plannedTimes_codec);
                }
                else
                {
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                }
            }
        }
    }

    /// <summary>
    /// Save message carrying one optional PlannedTimeDto in field 1; null means the field is absent
    /// and nothing is written for it.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class SavePlannedTimeRequest : IMessage<SavePlannedTimeRequest>, IMessage, IEquatable<SavePlannedTimeRequest>, IDeepCloneable<SavePlannedTimeRequest>, IBufferMessage
    {
        private static readonly MessageParser<SavePlannedTimeRequest> _parser = new MessageParser<SavePlannedTimeRequest>(() => new SavePlannedTimeRequest());

        public const int PlannedTimeFieldNumber = 1;

        private UnknownFieldSet _unknownFields;
        private PlannedTimeDto plannedTime_;

        public SavePlannedTimeRequest()
        {
        }

        public SavePlannedTimeRequest(SavePlannedTimeRequest other) : this()
        {
            // Clones the nested DTO so the copy and the source share no PlannedTimeDto instance.
            plannedTime_ = other.plannedTime_ != null ? other.plannedTime_.Clone() : null;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public static MessageParser<SavePlannedTimeRequest> Parser => _parser;

        public static MessageDescriptor Descriptor => PlannedTimeReflection.Descriptor.MessageTypes[7];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public PlannedTimeDto PlannedTime
        {
            get { return plannedTime_; }
            set { plannedTime_ = value; }
        }

        public SavePlannedTimeRequest Clone()
        {
            return new SavePlannedTimeRequest(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as SavePlannedTimeRequest);
        }

        public bool Equals(SavePlannedTimeRequest other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // Equality delegates to PlannedTimeDto's own Equals; two requests without a DTO
            // compare equal when their unknown fields match.
            if (!object.Equals(PlannedTime, other.PlannedTime))
            {
                return false;
            }
            return object.Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (plannedTime_ != null)
            {
                hash ^= PlannedTime.GetHashCode();
            }
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        /// <summary>
        /// The DTO is written only when set, so an empty request serializes to just its unknown
        /// fields, or to nothing.
        /// </summary>
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (plannedTime_ != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(PlannedTime);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (plannedTime_ != null)
            {
                // One tag byte plus the length-prefixed size of the DTO, mirroring the write
                // above.
                size += 1 + CodedOutputStream.ComputeMessageSize(PlannedTime);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// A DTO present in other is merged into the existing one instead of replacing it, so
        /// fields set only on this side keep their values.
        /// </summary>
        public void MergeFrom(SavePlannedTimeRequest other)
        {
            if (other == null)
            {
                return;
            }
            if (other.plannedTime_ != null)
            {
                if (plannedTime_ == null)
                {
                    PlannedTime = new PlannedTimeDto();
                }
                PlannedTime.MergeFrom(other.PlannedTime);
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        /// <summary>
        /// A repeated tag 10 merges into the DTO already read rather than starting a new one,
        /// matching how the wire format treats a singular message field that appears twice.
        /// </summary>
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if (tag == 10)
                {
                    if (plannedTime_ == null)
                    {
                        PlannedTime = new PlannedTimeDto();
                    }
                    input.ReadMessage(PlannedTime);
                }
                else
                {
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                }
            }
        }
    }
}
