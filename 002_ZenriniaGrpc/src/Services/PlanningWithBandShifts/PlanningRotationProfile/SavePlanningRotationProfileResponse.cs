/*
 * Wraps one optional PlanningRotationProfileDto as field 1 and gives it Google.Protobuf
 * serialisation, parsing, merging, deep cloning and value equality. InternalWriteTo and
 * CalculateSize both read the private profile field and unknown fields in the same order and must
 * agree on the byte count. InternalMergeFrom, reached through MergeFrom(CodedInputStream), writes
 * into that same field. Tags it does not recognise go into _unknownFields, which Equals, the hash,
 * the size and the writer all take into account.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile
{
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class SavePlanningRotationProfileResponse : pb::IMessage<SavePlanningRotationProfileResponse>
        , pb::IBufferMessage
    {
        /// <summary>
        /// Shared parser; the factory makes a new empty response for each message it parses.
        /// </summary>
        private static readonly pb::MessageParser<SavePlanningRotationProfileResponse> _parser = new pb::MessageParser<SavePlanningRotationProfileResponse>(() => new SavePlanningRotationProfileResponse());
        public static pb::MessageParser<SavePlanningRotationProfileResponse> Parser { get { return _parser; } }

        public static pbr::MessageDescriptor Descriptor {
            // The descriptor is picked by its position in the reflection message list, so this
            // index must change if that list's order changes.
            get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.PlanningRotationProfileReflection.Descriptor.MessageTypes[12]; }
        }

        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        public SavePlanningRotationProfileResponse() {
        }

        public SavePlanningRotationProfileResponse(SavePlanningRotationProfileResponse other) : this() {
            // Clones the nested profile so that the copy and the source never share a DTO; a null
            // profile stays null.
            planningRotationProfile_ = other.planningRotationProfile_ != null ? other.planningRotationProfile_.Clone() : null;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        public SavePlanningRotationProfileResponse Clone() {
            return new SavePlanningRotationProfileResponse(this);
        }
        public const int PlanningRotationProfileFieldNumber = 1;
        /// <summary>
        /// Null means field 1 is not present, and the field is then omitted from the output, the
        /// size and the hash.
        /// </summary>
        private global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlanningRotationProfileDto planningRotationProfile_;
        public global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlanningRotationProfileDto PlanningRotationProfile {
            get { return planningRotationProfile_; }
            set {
                planningRotationProfile_ = value;
            }
        }

        /// <summary>
        /// Keeps fields from the wire that this type does not know; null until one appears, so the
        /// writer and the size only include it when present.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        public override bool Equals(object other) {
            return Equals(other as SavePlanningRotationProfileResponse);
        }

        public bool Equals(SavePlanningRotationProfileResponse other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // object.Equals returns true when both profiles are null and false when only one is.
            if (!object.Equals(PlanningRotationProfile, other.PlanningRotationProfile)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode() {
            // Begins at 1 and XORs in each part that is present, so equal messages hash alike and
            // an empty one hashes to 1.
            int hash = 1;
            if (planningRotationProfile_ != null) hash ^= PlanningRotationProfile.GetHashCode();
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
                // Tag 10 encodes field 1 with wire type 2 (1 << 3 = 8, plus 2); the nested profile
                // follows as a length-prefixed block.
                output.WriteRawTag(10);
                output.WriteMessage(PlanningRotationProfile);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        public int CalculateSize() {
            int size = 0;
            if (planningRotationProfile_ != null) {
                // One byte for tag 10, plus the length prefix and body that ComputeMessageSize
                // returns together.
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(PlanningRotationProfile);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        public void MergeFrom(SavePlanningRotationProfileResponse other) {
            if (other == null) {
                return;
            }
            if (other.planningRotationProfile_ != null) {
                // Creates an empty profile first when none exists, so that other's fields are
                // merged onto a fresh DTO rather than onto a shared reference.
                if (planningRotationProfile_ == null) {
                    PlanningRotationProfile = new global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlanningRotationProfileDto();
                }
                PlanningRotationProfile.MergeFrom(other.PlanningRotationProfile);
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // A tag of 0 from ReadTag means the input is used up.
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                    default:
                        // Fields it does not recognise are kept, so a later write of this response
                        // still contains them.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // If field 1 appears more than once, each later entry merges into the
                        // profile already built.
                        if (planningRotationProfile_ == null) {
                            PlanningRotationProfile = new global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlanningRotationProfileDto();
                        }
                        input.ReadMessage(PlanningRotationProfile);
                        break;
                    }
                }
            }
        }

    }
}
