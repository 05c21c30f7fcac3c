/*
 * Carries one optional PlanningRotationProfileDto as field 1 and a list of
 * PlanningRotationPeriodDto entries as repeated field 2, with Google.Protobuf encoding, parsing,
 * merging and equality. Writing and sizing visit field 1, then the list, then unknown fields, and
 * CalculateSize has to add up to exactly what InternalWriteTo writes. Parsing reads tags until the
 * input ends, sending tag 10 to the profile, tag 18 to the list and every other tag to
 * _unknownFields. The list is created once with the object and is never swapped out; the copy
 * constructor, merging and parsing all work on that one instance.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile
{
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class SavePlanningRotationProfileRequest : pb::IMessage<SavePlanningRotationProfileRequest>
        , pb::IBufferMessage
    {
        /// <summary>
        /// A single shared parser whose factory yields a new empty request for each parse.
        /// </summary>
        private static readonly pb::MessageParser<SavePlanningRotationProfileRequest> _parser = new pb::MessageParser<SavePlanningRotationProfileRequest>(() => new SavePlanningRotationProfileRequest());
        public static pb::MessageParser<SavePlanningRotationProfileRequest> Parser { get { return _parser; } }

        public static pbr::MessageDescriptor Descriptor {
            // The descriptor is chosen by its position in the reflection message list, so the
            // index must follow any change to that list's order.
            get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.PlanningRotationProfileReflection.Descriptor.MessageTypes[11]; }
        }

        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        public SavePlanningRotationProfileRequest() {
        }

        public SavePlanningRotationProfileRequest(SavePlanningRotationProfileRequest other) : this() {
            // The profile is cloned and not shared; a null profile stays null.
            planningRotationProfile_ = other.planningRotationProfile_ != null ? other.planningRotationProfile_.Clone() : null;
            // The copy gets its own list, so adding to or removing from it leaves the source's
            // list unchanged.
            planningRotationPeriods_ = other.planningRotationPeriods_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        public SavePlanningRotationProfileRequest Clone() {
            return new SavePlanningRotationProfileRequest(this);
        }
        public const int PlanningRotationProfileFieldNumber = 1;
        /// <summary>
        /// A null value marks field 1 as absent, and it is then skipped when writing, sizing and
        /// hashing.
        /// </summary>
        private global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlanningRotationProfileDto planningRotationProfile_;
        public global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlanningRotationProfileDto PlanningRotationProfile {
            get { return planningRotationProfile_; }
            set {
                planningRotationProfile_ = value;
            }
        }

        public const int PlanningRotationPeriodsFieldNumber = 2;
        /// <summary>
        /// Tag 18 is field number 2 shifted left three bits (16) plus wire type 2; the codec writes
        /// each period under this tag with its own length prefix and reads it back with the DTO's
        /// parser.
        /// </summary>
        private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlanningRotationPeriodDto> _repeated_planningRotationPeriods_codec
            = pb::FieldCodec.ForMessage(18, global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlanningRotationPeriodDto.Parser);
        /// <summary>
        /// Readonly and set up at construction, so PlanningRotationPeriods is never null and
        /// callers change it by adding or removing items; an empty list writes no bytes.
        /// </summary>
        private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlanningRotationPeriodDto> planningRotationPeriods_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlanningRotationPeriodDto>();
        public pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlanningRotationPeriodDto> PlanningRotationPeriods {
            get { return planningRotationPeriods_; }
        }

        private pb::UnknownFieldSet _unknownFields;

        public override bool Equals(object other) {
            return Equals(other as SavePlanningRotationProfileRequest);
        }

        public bool Equals(SavePlanningRotationProfileRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (!object.Equals(PlanningRotationProfile, other.PlanningRotationProfile)) return false;
            // RepeatedField equality compares the items in order, so the same periods in a
            // different order make the requests unequal.
            if (!planningRotationPeriods_.Equals(other.planningRotationPeriods_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode() {
            int hash = 1;
            if (planningRotationProfile_ != null) hash ^= PlanningRotationProfile.GetHashCode();
            // The list's hash is mixed in even when the list is empty; starting from 1, an empty
            // request with no profile and no unknown fields still has a fixed hash.
            hash ^= planningRotationPeriods_.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(pb::CodedOutputStream output) {
            output.WriteRawMessage(this);
        }
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (planningRotationProfile_ != null) {
                output.WriteRawTag(10);
                output.WriteMessage(PlanningRotationProfile);
            }
            // Writes one tagged, length-prefixed record per period in list order, and nothing at
            // all for an empty list.
            planningRotationPeriods_.WriteTo(ref output, _repeated_planningRotationPeriods_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        public int CalculateSize() {
            int size = 0;
            if (planningRotationProfile_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(PlanningRotationProfile);
            }
            // The codec adds up the tag byte, length prefix and body of each period, in step with
            // the write above; if the two disagree, the outer length prefixes go wrong.
            size += planningRotationPeriods_.CalculateSize(_repeated_planningRotationPeriods_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        public void MergeFrom(SavePlanningRotationProfileRequest other) {
            if (other == null) {
                return;
            }
            if (other.planningRotationProfile_ != null) {
                // The profile is merged field by field into any existing one rather than replaced.
                if (planningRotationProfile_ == null) {
                    PlanningRotationProfile = new global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlanningRotationProfileDto();
                }
                PlanningRotationProfile.MergeFrom(other.PlanningRotationProfile);
            }
            // Periods from other are appended after this list's items, not merged with them, so
            // merging two requests that each have two periods leaves four.
            planningRotationPeriods_.Add(other.planningRotationPeriods_);
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // A repeated field-1 entry in one input merges into the profile already
                        // read.
                        if (planningRotationProfile_ == null) {
                            PlanningRotationProfile = new global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlanningRotationProfileDto();
                        }
                        input.ReadMessage(PlanningRotationProfile);
                        break;
                    }
                    case 18: {
                        // Each tag-18 record adds one period to the end of the list, so the order
                        // on the wire becomes the list order.
                        planningRotationPeriods_.AddEntriesFrom(ref input, _repeated_planningRotationPeriods_codec);
                        break;
                    }
                }
            }
        }

    }
}
