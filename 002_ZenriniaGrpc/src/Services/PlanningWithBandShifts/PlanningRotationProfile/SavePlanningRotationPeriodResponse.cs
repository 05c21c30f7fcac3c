/*
 * Carries one optional PlanningRotationPeriodDto as protobuf field 1 and supplies the binary
 * encoding, parsing, merging, cloning and equality that Google.Protobuf expects of a message.
 * Writing enters at WriteTo and reaches InternalWriteTo, and CalculateSize must report exactly the
 * bytes that method emits. Parsing enters at MergeFrom(CodedInputStream) and reaches
 * InternalMergeFrom. That method fills the same private field that the property, Clone and Equals
 * read. It also keeps unrecognised fields in _unknownFields, so they survive a parse-then-write
 * round trip.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile
{
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class SavePlanningRotationPeriodResponse : pb::IMessage<SavePlanningRotationPeriodResponse>
        , pb::IBufferMessage
    {
        /// <summary>
        /// One parser is shared by all callers, and its factory returns a new empty instance each
        /// time, which parsing then fills through MergeFrom.
        /// </summary>
        private static readonly pb::MessageParser<SavePlanningRotationPeriodResponse> _parser = new pb::MessageParser<SavePlanningRotationPeriodResponse>(() => new SavePlanningRotationPeriodResponse());
        public static pb::MessageParser<SavePlanningRotationPeriodResponse> Parser { get { return _parser; } }

        public static pbr::MessageDescriptor Descriptor {
            // The descriptor is found by its position in the reflection class's message list, so
            // this index must stay in step with that list; a shifted index would make reflection
            // and JSON output describe a different message.
            get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.PlanningRotationProfileReflection.Descriptor.MessageTypes[10]; }
        }

        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        public SavePlanningRotationPeriodResponse() {
        }

        /// <summary>
        /// Makes a deep copy: the nested period is cloned rather than shared, so editing the copy's
        /// DTO leaves the source alone, and a null period stays null.
        /// </summary>
        public SavePlanningRotationPeriodResponse(SavePlanningRotationPeriodResponse other) : this() {
            planningRotationPeriod_ = other.planningRotationPeriod_ != null ? other.planningRotationPeriod_.Clone() : null;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        public SavePlanningRotationPeriodResponse Clone() {
            return new SavePlanningRotationPeriodResponse(this);
        }
        public const int PlanningRotationPeriodFieldNumber = 1;
        /// <summary>
        /// Null means field 1 is absent, so it is left out of the encoding, the size and the hash.
        /// </summary>
        private global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlanningRotationPeriodDto planningRotationPeriod_;
        public global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlanningRotationPeriodDto PlanningRotationPeriod {
            get { return planningRotationPeriod_; }
            set {
                planningRotationPeriod_ = value;
            }
        }

        /// <summary>
        /// Holds wire fields this type does not recognise; it stays null until the first one is
        /// read and is written back after the known fields.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        public override bool Equals(object other) {
            return Equals(other as SavePlanningRotationPeriodResponse);
        }

        public bool Equals(SavePlanningRotationPeriodResponse other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // object.Equals copes with either period being null, so two messages without a period
            // are equal at this step.
            if (!object.Equals(PlanningRotationPeriod, other.PlanningRotationPeriod)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode() {
            // Starts at 1 and XORs in each present part, so a message with no period and no
            // unknown fields hashes to 1.
            int hash = 1;
            if (planningRotationPeriod_ != null) hash ^= PlanningRotationPeriod.GetHashCode();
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
            if (planningRotationPeriod_ != null) {
                // Tag 10 is field number 1 shifted left three bits (8) plus wire type 2 for
                // length-delimited data; WriteMessage then writes the length prefix and the nested
                // bytes.
                output.WriteRawTag(10);
                output.WriteMessage(PlanningRotationPeriod);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        public int CalculateSize() {
            int size = 0;
            if (planningRotationPeriod_ != null) {
                // The leading 1 is the single tag byte 10, and ComputeMessageSize already includes
                // the length prefix; the total must match what InternalWriteTo writes.
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(PlanningRotationPeriod);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        public void MergeFrom(SavePlanningRotationPeriodResponse other) {
            if (other == null) {
                return;
            }
            // Merges into the existing period instead of replacing it, so fields set only on this
            // side are kept; a null period on other changes nothing.
            if (other.planningRotationPeriod_ != null) {
                if (planningRotationPeriod_ == null) {
                    PlanningRotationPeriod = new global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlanningRotationPeriodDto();
                }
                PlanningRotationPeriod.MergeFrom(other.PlanningRotationPeriod);
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                    default:
                        // Unrecognised tags are stored rather than skipped, so writing the message
                        // again reproduces them.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // A second field-1 entry in the same input merges into the period already
                        // read instead of starting a new one.
                        if (planningRotationPeriod_ == null) {
                            PlanningRotationPeriod = new global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlanningRotationPeriodDto();
                        }
                        input.ReadMessage(PlanningRotationPeriod);
                        break;
                    }
                }
            }
        }

    }
}
