/*
 * Holds one settings record as a protobuf message made of boolean flags, ten optional 64-bit
 * identifiers, three optional Timestamps and two lists of 64-bit identifiers, with field numbers 1
 * to 38. The message is read through Parser or MergeFrom(CodedInputStream), which hand the stream
 * to InternalMergeFrom; that method dispatches on each tag and stores the value in the matching
 * private field. It is written through WriteTo, which reaches InternalWriteTo, and CalculateSize
 * has to predict exactly the bytes that method emits. Clone, the copy constructor, Equals,
 * GetHashCode and MergeFrom(other) all go over the same private fields, plus _unknownFields, in
 * field-number order. The static codecs are shared by every instance.
 */
using System.Diagnostics;
using System;
using Google.Protobuf;
using pb = global::Google.Protobuf;

#pragma warning disable 1591, 0612, 3021

namespace Zenrinia.Grpc.Model.Companies
{
    /// <summary>
    /// The debugger shows the JSON diagnostic text from ToString instead of the type name, and the
    /// nq specifier drops the surrounding quotes.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class EmployeeApplicableSettingsDto : global::Google.Protobuf.IMessage<EmployeeApplicableSettingsDto>
        , global::Google.Protobuf.IMessage
        , global::System.IEquatable<EmployeeApplicableSettingsDto>
        , global::Google.Protobuf.IDeepCloneable<EmployeeApplicableSettingsDto>
        , global::Google.Protobuf.IBufferMessage {

        #region Fields

        /// <summary>
        /// Collects any field whose tag InternalMergeFrom does not recognise, so such data can be
        /// written back out unchanged. It stays null until the first unknown tag arrives. It is
        /// counted in CalculateSize, written last by InternalWriteTo, and compared, hashed, cloned
        /// and merged like the known fields.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;

        /// <summary>
        /// Each field number becomes a wire tag as (number &lt;&lt; 3) | wire type. Field 1 is a
        /// varint bool, so its tag is (1 &lt;&lt; 3) | 0 = 8, the raw byte written before
        /// AssignTimeProfile and the case label that reads it.
        /// </summary>
        public const int AssignTimeProfileFieldNumber = 1;
        /// <summary>
        /// Boolean fields default to false, and false is never written. On the wire, a false flag
        /// and a missing flag therefore look the same.
        /// </summary>
        private bool assignTimeProfile_;

        public const int IdTimeProfileFieldNumber = 2;
        /// <summary>
        /// Null means the field is absent. A value, including 0, is sent as a length-delimited
        /// wrapper message under tag (2 &lt;&lt; 3) | 2 = 18, so 0 stays distinct from null across
        /// a round trip.
        /// </summary>
        private long? idTimeProfile_;

        public const int AssignTimeProfile2FieldNumber = 3;
        private bool assignTimeProfile2_;

        public const int IdTimeProfile2FieldNumber = 4;
        private long? idTimeProfile2_;

        public const int AssignTimeProfile3FieldNumber = 5;
        private bool assignTimeProfile3_;

        public const int IdTimeProfile3FieldNumber = 6;
        private long? idTimeProfile3_;

        /// <summary>
        /// Field 7 is a varint bool, tag (7 &lt;&lt; 3) | 0 = 56. It sits directly ahead of the
        /// Timestamp field 8 that it is paired with.
        /// </summary>
        public const int AssignTimeProfileValidFromFieldNumber = 7;
        private bool assignTimeProfileValidFrom_;

        public const int TimeProfileValidFromFieldNumber = 8;
        /// <summary>
        /// Null means absent. When set, it is written as a nested message under tag (8 &lt;&lt; 3)
        /// | 2 = 66. The property setter stores whatever instance it is given.
        /// </summary>
        private global::Google.Protobuf.WellKnownTypes.Timestamp timeProfileValidFrom_;

        public const int AssignTimeProfile2ValidFromFieldNumber = 9;
        private bool assignTimeProfile2ValidFrom_;

        public const int TimeProfile2ValidFromFieldNumber = 10;
        private global::Google.Protobuf.WellKnownTypes.Timestamp timeProfile2ValidFrom_;

        public const int AssignTimeProfile3ValidFromFieldNumber = 11;
        private bool assignTimeProfile3ValidFrom_;

        public const int TimeProfile3ValidFromFieldNumber = 12;
        private global::Google.Protobuf.WellKnownTypes.Timestamp timeProfile3ValidFrom_;

        public const int AssignRecalculationProfileFieldNumber = 13;
        private bool assignRecalculationProfile_;

        public const int IdRecalculationProfileFieldNumber = 14;
        private long? idRecalculationProfile_;

        public const int AssignReclassificationSchemaFieldNumber = 15;
        private bool assignReclassificationSchema_;

        public const int IdReclassificationSchemaFieldNumber = 16;
        private long? idReclassificationSchema_;

        /// <summary>
        /// Field 17 is the first bool whose tag, 17 &lt;&lt; 3 = 136, is larger than 127. It
        /// therefore needs two varint bytes on the wire, which is why the write and size code use
        /// two-byte tags from here on.
        /// </summary>
        public const int AssignAccessProfileFieldNumber = 17;
        private bool assignAccessProfile_;

        public const int IdAccessProfileFieldNumber = 18;
        private long? idAccessProfile_;

        public const int AssignTmcAccessProfileFieldNumber = 19;
        private bool assignTmcAccessProfile_;

        public const int IdAccessProfileTmcFieldNumber = 20;
        private long? idAccessProfileTmc_;

        public const int AssignQualificationFieldNumber = 21;
        private bool assignQualification_;

        public const int IdQualificationFieldNumber = 22;
        private long? idQualification_;

        public const int AssignEmployeeLevelFieldNumber = 23;
        private bool assignEmployeeLevel_;

        public const int IdEmployeeLevelFieldNumber = 24;
        private long? idEmployeeLevel_;

        public const int AssignCostCenterFieldNumber = 25;
        private bool assignCostCenter_;

        public const int IdCostCenterFieldNumber = 26;
        private long? idCostCenter_;

        public const int AssignEmployeeCompetencesFieldNumber = 27;
        private bool assignEmployeeCompetences_;

        public const int IdEmployeeCompetencesFieldNumber = 28;
        /// <summary>
        /// Created once and marked readonly, so the list is never null and the property returns the
        /// same instance for the life of the message, except in the copy constructor, which
        /// replaces it with a clone. Callers fill it in place.
        /// </summary>
        private readonly global::Google.Protobuf.Collections.RepeatedField<long> idEmployeeCompetences_ = new global::Google.Protobuf.Collections.RepeatedField<long>();

        public const int AssignEmployeeTasksFieldNumber = 29;
        private bool assignEmployeeTasks_;

        public const int IdEmployeeTasksFieldNumber = 30;
        /// <summary>
        /// Same arrangement as the competences list, for field 30: never null, and it is modified
        /// in place through the getter-only property.
        /// </summary>
        private readonly global::Google.Protobuf.Collections.RepeatedField<long> idEmployeeTasks_ = new global::Google.Protobuf.Collections.RepeatedField<long>();

        public const int AssignAccessesEnabledFieldNumber = 31;
        private bool assignAccessesEnabled_;

        public const int AccessesEnabledFieldNumber = 32;
        /// <summary>
        /// Field 32 is a plain bool value, not an optional wrapper, so false here cannot be told
        /// apart from unset. Its tag 32 &lt;&lt; 3 = 256 encodes as the two varint bytes 128, 2.
        /// </summary>
        private bool accessesEnabled_;

        public const int AssignEnableMobileAppFieldNumber = 33;
        private bool assignEnableMobileApp_;

        public const int EnableMobileAppFieldNumber = 34;
        private bool enableMobileApp_;

        public const int AssignDisableMobileClockingFieldNumber = 35;
        private bool assignDisableMobileClocking_;

        public const int DisableMobileClockingFieldNumber = 36;
        private bool disableMobileClocking_;

        public const int AssignDisableMobilePortalFieldNumber = 37;
        private bool assignDisableMobilePortal_;

        public const int DisableMobilePortalFieldNumber = 38;
        private bool disableMobilePortal_;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its default: bools false, optional identifiers and Timestamps
        /// null, both lists empty, and _unknownFields null. The parser uses this constructor before
        /// merging input into the new instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public EmployeeApplicableSettingsDto() {
        }

        /// <summary>
        /// Builds a deep copy of other, so changing the copy does not change the source. The
        /// chained this() call runs the field initialisers first, and the two list fields are then
        /// reassigned to clones.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public EmployeeApplicableSettingsDto(EmployeeApplicableSettingsDto other) : this() {
            assignTimeProfile_ = other.assignTimeProfile_;
            // long? is a value type, so assignment copies the value, and a null stays null.
            idTimeProfile_ = other.idTimeProfile_;
            assignTimeProfile2_ = other.assignTimeProfile2_;
            idTimeProfile2_ = other.idTimeProfile2_;
            assignTimeProfile3_ = other.assignTimeProfile3_;
            idTimeProfile3_ = other.idTimeProfile3_;
            assignTimeProfileValidFrom_ = other.assignTimeProfileValidFrom_;
            // The Timestamp is cloned rather than shared, so later changes to the source's
            // Timestamp do not show through in the copy. A null source stays null.
            timeProfileValidFrom_ = other.timeProfileValidFrom_ != null ? other.timeProfileValidFrom_.Clone() : null;
            assignTimeProfile2ValidFrom_ = other.assignTimeProfile2ValidFrom_;
            timeProfile2ValidFrom_ = other.timeProfile2ValidFrom_ != null ? other.timeProfile2ValidFrom_.Clone() : null;
            assignTimeProfile3ValidFrom_ = other.assignTimeProfile3ValidFrom_;
            timeProfile3ValidFrom_ = other.timeProfile3ValidFrom_ != null ? other.timeProfile3ValidFrom_.Clone() : null;
            assignRecalculationProfile_ = other.assignRecalculationProfile_;
            idRecalculationProfile_ = other.idRecalculationProfile_;
            assignReclassificationSchema_ = other.assignReclassificationSchema_;
            idReclassificationSchema_ = other.idReclassificationSchema_;
            assignAccessProfile_ = other.assignAccessProfile_;
            idAccessProfile_ = other.idAccessProfile_;
            assignTmcAccessProfile_ = other.assignTmcAccessProfile_;
            idAccessProfileTmc_ = other.idAccessProfileTmc_;
            assignQualification_ = other.assignQualification_;
            idQualification_ = other.idQualification_;
            assignEmployeeLevel_ = other.assignEmployeeLevel_;
            idEmployeeLevel_ = other.idEmployeeLevel_;
            assignCostCenter_ = other.assignCostCenter_;
            idCostCenter_ = other.idCostCenter_;
            assignEmployeeCompetences_ = other.assignEmployeeCompetences_;
            // A readonly field may still be assigned in a constructor. The clone replaces the
            // empty list built by the initialiser, giving the copy its own list with the same
            // elements in the same order.
            idEmployeeCompetences_ = other.idEmployeeCompetences_.Clone();
            assignEmployeeTasks_ = other.assignEmployeeTasks_;
            idEmployeeTasks_ = other.idEmployeeTasks_.Clone();
            assignAccessesEnabled_ = other.assignAccessesEnabled_;
            accessesEnabled_ = other.accessesEnabled_;
            assignEnableMobileApp_ = other.assignEnableMobileApp_;
            enableMobileApp_ = other.enableMobileApp_;
            assignDisableMobileClocking_ = other.assignDisableMobileClocking_;
            disableMobileClocking_ = other.disableMobileClocking_;
            assignDisableMobilePortal_ = other.assignDisableMobilePortal_;
            disableMobilePortal_ = other.disableMobilePortal_;
            // The unknown fields are cloned as well, so data carried under unrecognised tags
            // survives Clone and writes out again from the copy.
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public EmployeeApplicableSettingsDto Clone() {
            // Delegates to the copy constructor, so the result is a deep copy with its own
            // Timestamps and lists.
            return new EmployeeApplicableSettingsDto(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignTimeProfile {
            get { return assignTimeProfile_; }
            set {
                assignTimeProfile_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long? IdTimeProfile {
            get { return idTimeProfile_; }
            set {
                // Setting null clears the field, which makes InternalWriteTo skip it. Setting 0
                // keeps it present, and it is then written as a wrapper.
                idTimeProfile_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignTimeProfile2 {
            get { return assignTimeProfile2_; }
            set {
                assignTimeProfile2_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long? IdTimeProfile2 {
            get { return idTimeProfile2_; }
            set {
                idTimeProfile2_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignTimeProfile3 {
            get { return assignTimeProfile3_; }
            set {
                assignTimeProfile3_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long? IdTimeProfile3 {
            get { return idTimeProfile3_; }
            set {
                idTimeProfile3_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignTimeProfileValidFrom {
            get { return assignTimeProfileValidFrom_; }
            set {
                assignTimeProfileValidFrom_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.WellKnownTypes.Timestamp TimeProfileValidFrom {
            get { return timeProfileValidFrom_; }
            set {
                // Stores the given reference without copying it. Changes made afterwards to that
                // Timestamp object therefore appear in this message, and in anything that
                // serialises it later.
                timeProfileValidFrom_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignTimeProfile2ValidFrom {
            get { return assignTimeProfile2ValidFrom_; }
            set {
                assignTimeProfile2ValidFrom_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.WellKnownTypes.Timestamp TimeProfile2ValidFrom {
            get { return timeProfile2ValidFrom_; }
            set {
                timeProfile2ValidFrom_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignTimeProfile3ValidFrom {
            get { return assignTimeProfile3ValidFrom_; }
            set {
                assignTimeProfile3ValidFrom_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.WellKnownTypes.Timestamp TimeProfile3ValidFrom {
            get { return timeProfile3ValidFrom_; }
            set {
                timeProfile3ValidFrom_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignRecalculationProfile {
            get { return assignRecalculationProfile_; }
            set {
                assignRecalculationProfile_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long? IdRecalculationProfile {
            get { return idRecalculationProfile_; }
            set {
                idRecalculationProfile_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignReclassificationSchema {
            get { return assignReclassificationSchema_; }
            set {
                assignReclassificationSchema_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long? IdReclassificationSchema {
            get { return idReclassificationSchema_; }
            set {
                idReclassificationSchema_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignAccessProfile {
            get { return assignAccessProfile_; }
            set {
                assignAccessProfile_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long? IdAccessProfile {
            get { return idAccessProfile_; }
            set {
                idAccessProfile_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignTmcAccessProfile {
            get { return assignTmcAccessProfile_; }
            set {
                assignTmcAccessProfile_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long? IdAccessProfileTmc {
            get { return idAccessProfileTmc_; }
            set {
                idAccessProfileTmc_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignQualification {
            get { return assignQualification_; }
            set {
                assignQualification_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long? IdQualification {
            get { return idQualification_; }
            set {
                idQualification_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignEmployeeLevel {
            get { return assignEmployeeLevel_; }
            set {
                assignEmployeeLevel_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long? IdEmployeeLevel {
            get { return idEmployeeLevel_; }
            set {
                idEmployeeLevel_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignCostCenter {
            get { return assignCostCenter_; }
            set {
                assignCostCenter_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long? IdCostCenter {
            get { return idCostCenter_; }
            set {
                idCostCenter_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignEmployeeCompetences {
            get { return assignEmployeeCompetences_; }
            set {
                assignEmployeeCompetences_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.Collections.RepeatedField<long> IdEmployeeCompetences {
            // Getter only: the list object never changes after construction, and callers add or
            // remove elements on it directly. Reading or writing the message then uses whatever
            // the list holds at that moment.
            get { return idEmployeeCompetences_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignEmployeeTasks {
            get { return assignEmployeeTasks_; }
            set {
                assignEmployeeTasks_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.Collections.RepeatedField<long> IdEmployeeTasks {
            // Same contract as IdEmployeeCompetences: mutate the returned list in place, because
            // there is no setter to replace it.
            get { return idEmployeeTasks_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignAccessesEnabled {
            get { return assignAccessesEnabled_; }
            set {
                assignAccessesEnabled_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AccessesEnabled {
            get { return accessesEnabled_; }
            set {
                accessesEnabled_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignEnableMobileApp {
            get { return assignEnableMobileApp_; }
            set {
                assignEnableMobileApp_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool EnableMobileApp {
            get { return enableMobileApp_; }
            set {
                enableMobileApp_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignDisableMobileClocking {
            get { return assignDisableMobileClocking_; }
            set {
                assignDisableMobileClocking_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DisableMobileClocking {
            get { return disableMobileClocking_; }
            set {
                disableMobileClocking_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AssignDisableMobilePortal {
            get { return assignDisableMobilePortal_; }
            set {
                assignDisableMobilePortal_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DisableMobilePortal {
            get { return disableMobilePortal_; }
            set {
                disableMobilePortal_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            // The as cast yields null for any object of another type, and the typed overload
            // returns false for null. A string or a different message type therefore never
            // compares equal.
            return Equals(other as EmployeeApplicableSettingsDto);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(EmployeeApplicableSettingsDto other) {
            // A null argument is never equal, which also covers the failed cast from the object
            // overload.
            if (ReferenceEquals(other, null)) {
                return false;
            }
            // Comparing an instance with itself returns true without walking all the fields.
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (AssignTimeProfile != other.AssignTimeProfile) return false;
            // Lifted comparison on long?: null equals null, null differs from 0, and two values
            // compare numerically. So a message with IdTimeProfile unset is not equal to one where
            // it is set to 0.
            if (IdTimeProfile != other.IdTimeProfile) return false;
            if (AssignTimeProfile2 != other.AssignTimeProfile2) return false;
            if (IdTimeProfile2 != other.IdTimeProfile2) return false;
            if (AssignTimeProfile3 != other.AssignTimeProfile3) return false;
            if (IdTimeProfile3 != other.IdTimeProfile3) return false;
            if (AssignTimeProfileValidFrom != other.AssignTimeProfileValidFrom) return false;
            // The static object.Equals returns true when both are null and false when only one is
            // null. Otherwise it defers to Timestamp.Equals, which compares seconds and nanos
            // rather than references.
            if (!object.Equals(TimeProfileValidFrom, other.TimeProfileValidFrom)) return false;
            if (AssignTimeProfile2ValidFrom != other.AssignTimeProfile2ValidFrom) return false;
            if (!object.Equals(TimeProfile2ValidFrom, other.TimeProfile2ValidFrom)) return false;
            if (AssignTimeProfile3ValidFrom != other.AssignTimeProfile3ValidFrom) return false;
            if (!object.Equals(TimeProfile3ValidFrom, other.TimeProfile3ValidFrom)) return false;
            if (AssignRecalculationProfile != other.AssignRecalculationProfile) return false;
            if (IdRecalculationProfile != other.IdRecalculationProfile) return false;
            if (AssignReclassificationSchema != other.AssignReclassificationSchema) return false;
            if (IdReclassificationSchema != other.IdReclassificationSchema) return false;
            if (AssignAccessProfile != other.AssignAccessProfile) return false;
            if (IdAccessProfile != other.IdAccessProfile) return false;
            if (AssignTmcAccessProfile != other.AssignTmcAccessProfile) return false;
            if (IdAccessProfileTmc != other.IdAccessProfileTmc) return false;
            if (AssignQualification != other.AssignQualification) return false;
            if (IdQualification != other.IdQualification) return false;
            if (AssignEmployeeLevel != other.AssignEmployeeLevel) return false;
            if (IdEmployeeLevel != other.IdEmployeeLevel) return false;
            if (AssignCostCenter != other.AssignCostCenter) return false;
            if (IdCostCenter != other.IdCostCenter) return false;
            if (AssignEmployeeCompetences != other.AssignEmployeeCompetences) return false;
            // RepeatedField equality compares the count and then each element in order. For
            // example, [1, 2] and [2, 1] are unequal, and so are [1] and [1, 1].
            if(!idEmployeeCompetences_.Equals(other.idEmployeeCompetences_)) return false;
            if (AssignEmployeeTasks != other.AssignEmployeeTasks) return false;
            if(!idEmployeeTasks_.Equals(other.idEmployeeTasks_)) return false;
            if (AssignAccessesEnabled != other.AssignAccessesEnabled) return false;
            if (AccessesEnabled != other.AccessesEnabled) return false;
            if (AssignEnableMobileApp != other.AssignEnableMobileApp) return false;
            if (EnableMobileApp != other.EnableMobileApp) return false;
            if (AssignDisableMobileClocking != other.AssignDisableMobileClocking) return false;
            if (DisableMobileClocking != other.DisableMobileClocking) return false;
            if (AssignDisableMobilePortal != other.AssignDisableMobilePortal) return false;
            if (DisableMobilePortal != other.DisableMobilePortal) return false;
            // The unknown field sets are compared last. Two nulls are equal, so messages that
            // never saw an unknown tag do not fail this check.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            // Starts at 1 and XORs in the hash of each field that differs from its default, the
            // same fields Equals looks at. Equal messages therefore hash alike. For example, with
            // only AssignTimeProfile true, hash = 1 ^ true.GetHashCode() = 1 ^ 1 = 0.
            int hash = 1;
            if (AssignTimeProfile != false) hash ^= AssignTimeProfile.GetHashCode();
            // The null check is done on the backing field, so an absent identifier adds nothing. A
            // present 0 contributes the hash of 0, which for a long is 0, so the XOR leaves hash
            // unchanged.
            if (idTimeProfile_ != null) hash ^= IdTimeProfile.GetHashCode();
            if (AssignTimeProfile2 != false) hash ^= AssignTimeProfile2.GetHashCode();
            if (idTimeProfile2_ != null) hash ^= IdTimeProfile2.GetHashCode();
            if (AssignTimeProfile3 != false) hash ^= AssignTimeProfile3.GetHashCode();
            if (idTimeProfile3_ != null) hash ^= IdTimeProfile3.GetHashCode();
            if (AssignTimeProfileValidFrom != false) hash ^= AssignTimeProfileValidFrom.GetHashCode();
            // A present Timestamp contributes its own value-based hash, matching how Equals
            // compares Timestamps by content.
            if (timeProfileValidFrom_ != null) hash ^= TimeProfileValidFrom.GetHashCode();
            if (AssignTimeProfile2ValidFrom != false) hash ^= AssignTimeProfile2ValidFrom.GetHashCode();
            if (timeProfile2ValidFrom_ != null) hash ^= TimeProfile2ValidFrom.GetHashCode();
            if (AssignTimeProfile3ValidFrom != false) hash ^= AssignTimeProfile3ValidFrom.GetHashCode();
            if (timeProfile3ValidFrom_ != null) hash ^= TimeProfile3ValidFrom.GetHashCode();
            if (AssignRecalculationProfile != false) hash ^= AssignRecalculationProfile.GetHashCode();
            if (idRecalculationProfile_ != null) hash ^= IdRecalculationProfile.GetHashCode();
            if (AssignReclassificationSchema != false) hash ^= AssignReclassificationSchema.GetHashCode();
            if (idReclassificationSchema_ != null) hash ^= IdReclassificationSchema.GetHashCode();
            if (AssignAccessProfile != false) hash ^= AssignAccessProfile.GetHashCode();
            if (idAccessProfile_ != null) hash ^= IdAccessProfile.GetHashCode();
            if (AssignTmcAccessProfile != false) hash ^= AssignTmcAccessProfile.GetHashCode();
            if (idAccessProfileTmc_ != null) hash ^= IdAccessProfileTmc.GetHashCode();
            if (AssignQualification != false) hash ^= AssignQualification.GetHashCode();
            if (idQualification_ != null) hash ^= IdQualification.GetHashCode();
            if (AssignEmployeeLevel != false) hash ^= AssignEmployeeLevel.GetHashCode();
            if (idEmployeeLevel_ != null) hash ^= IdEmployeeLevel.GetHashCode();
            if (AssignCostCenter != false) hash ^= AssignCostCenter.GetHashCode();
            if (idCostCenter_ != null) hash ^= IdCostCenter.GetHashCode();
            if (AssignEmployeeCompetences != false) hash ^= AssignEmployeeCompetences.GetHashCode();
            // The list hash is XORed in without a condition, because the list is never null. An
            // empty list contributes whatever RepeatedField returns for no elements.
            hash ^= idEmployeeCompetences_.GetHashCode();
            if (AssignEmployeeTasks != false) hash ^= AssignEmployeeTasks.GetHashCode();
            hash ^= idEmployeeTasks_.GetHashCode();
            if (AssignAccessesEnabled != false) hash ^= AssignAccessesEnabled.GetHashCode();
            if (AccessesEnabled != false) hash ^= AccessesEnabled.GetHashCode();
            if (AssignEnableMobileApp != false) hash ^= AssignEnableMobileApp.GetHashCode();
            if (EnableMobileApp != false) hash ^= EnableMobileApp.GetHashCode();
            if (AssignDisableMobileClocking != false) hash ^= AssignDisableMobileClocking.GetHashCode();
            if (DisableMobileClocking != false) hash ^= DisableMobileClocking.GetHashCode();
            if (AssignDisableMobilePortal != false) hash ^= AssignDisableMobilePortal.GetHashCode();
            if (DisableMobilePortal != false) hash ^= DisableMobilePortal.GetHashCode();
            // Unknown fields join the hash only when some were read, keeping the hash of a message
            // without them independent of the unknown set.
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            // Formats the message as JSON text for diagnostics. The DebuggerDisplay attribute on
            // the class shows this same text.
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            // WriteRawMessage routes into InternalWriteTo below through the IBufferMessage
            // interface, so that method is the one place the byte layout is defined.
            output.WriteRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Writes fields in ascending field number order, 1 through 38, and only those holding
            // a non-default value. The conditions here must match CalculateSize one for one, or
            // the length prefix computed for this message disagrees with the bytes written.
            if (AssignTimeProfile != false) {
                // 8 is (1 << 3) | 0: field 1 with varint wire type. WriteBool then writes a single
                // byte, here 1, since false never reaches this line.
                output.WriteRawTag(8);
                output.WriteBool(AssignTimeProfile);
            }
            if (idTimeProfile_ != null) {
                // The codec writes tag 18 and then a length-delimited wrapper message holding the
                // long. This is how the nullable value keeps its present or absent state on the
                // wire.
                _single_idTimeProfile_codec.WriteTagAndValue(ref output, IdTimeProfile);
            }
            if (AssignTimeProfile2 != false) {
                // 24 is (3 << 3) | 0. Bool tags advance by 16 between pairs because each bool is
                // followed by a field with the next number.
                output.WriteRawTag(24);
                output.WriteBool(AssignTimeProfile2);
            }
            if (idTimeProfile2_ != null) {
                _single_idTimeProfile2_codec.WriteTagAndValue(ref output, IdTimeProfile2);
            }
            if (AssignTimeProfile3 != false) {
                output.WriteRawTag(40);
                output.WriteBool(AssignTimeProfile3);
            }
            if (idTimeProfile3_ != null) {
                _single_idTimeProfile3_codec.WriteTagAndValue(ref output, IdTimeProfile3);
            }
            if (AssignTimeProfileValidFrom != false) {
                // 56 is (7 << 3) | 0, the flag placed just before the Timestamp field 8.
                output.WriteRawTag(56);
                output.WriteBool(AssignTimeProfileValidFrom);
            }
            if (timeProfileValidFrom_ != null) {
                // 66 is (8 << 3) | 2, length-delimited. WriteMessage writes the Timestamp's size
                // as a varint and then its body.
                output.WriteRawTag(66);
                output.WriteMessage(TimeProfileValidFrom);
            }
            if (AssignTimeProfile2ValidFrom != false) {
                output.WriteRawTag(72);
                output.WriteBool(AssignTimeProfile2ValidFrom);
            }
            if (timeProfile2ValidFrom_ != null) {
                // 82 is (10 << 3) | 2, the second Timestamp field.
                output.WriteRawTag(82);
                output.WriteMessage(TimeProfile2ValidFrom);
            }
            if (AssignTimeProfile3ValidFrom != false) {
                output.WriteRawTag(88);
                output.WriteBool(AssignTimeProfile3ValidFrom);
            }
            if (timeProfile3ValidFrom_ != null) {
                // 98 is (12 << 3) | 2, the third Timestamp field.
                output.WriteRawTag(98);
                output.WriteMessage(TimeProfile3ValidFrom);
            }
            if (AssignRecalculationProfile != false) {
                output.WriteRawTag(104);
                output.WriteBool(AssignRecalculationProfile);
            }
            if (idRecalculationProfile_ != null) {
                _single_idRecalculationProfile_codec.WriteTagAndValue(ref output, IdRecalculationProfile);
            }
            if (AssignReclassificationSchema != false) {
                // 120 is (15 << 3) | 0. This is the last bool here whose tag fits in one byte.
                output.WriteRawTag(120);
                output.WriteBool(AssignReclassificationSchema);
            }
            if (idReclassificationSchema_ != null) {
                _single_idReclassificationSchema_codec.WriteTagAndValue(ref output, IdReclassificationSchema);
            }
            if (AssignAccessProfile != false) {
                // 136, 1 is the varint encoding of 136 = 17 << 3: the low seven bits (8) with the
                // continuation bit set give 136, and 136 >> 7 = 1 follows.
                output.WriteRawTag(136, 1);
                output.WriteBool(AssignAccessProfile);
            }
            if (idAccessProfile_ != null) {
                _single_idAccessProfile_codec.WriteTagAndValue(ref output, IdAccessProfile);
            }
            if (AssignTmcAccessProfile != false) {
                output.WriteRawTag(152, 1);
                output.WriteBool(AssignTmcAccessProfile);
            }
            if (idAccessProfileTmc_ != null) {
                _single_idAccessProfileTmc_codec.WriteTagAndValue(ref output, IdAccessProfileTmc);
            }
            if (AssignQualification != false) {
                output.WriteRawTag(168, 1);
                output.WriteBool(AssignQualification);
            }
            if (idQualification_ != null) {
                _single_idQualification_codec.WriteTagAndValue(ref output, IdQualification);
            }
            if (AssignEmployeeLevel != false) {
                output.WriteRawTag(184, 1);
                output.WriteBool(AssignEmployeeLevel);
            }
            if (idEmployeeLevel_ != null) {
                _single_idEmployeeLevel_codec.WriteTagAndValue(ref output, IdEmployeeLevel);
            }
            if (AssignCostCenter != false) {
                // 200, 1 encodes 200 = 25 << 3: 72 with the continuation bit gives 200, and 200 >>
                // 7 = 1.
                output.WriteRawTag(200, 1);
                output.WriteBool(AssignCostCenter);
            }
            if (idCostCenter_ != null) {
                _single_idCostCenter_codec.WriteTagAndValue(ref output, IdCostCenter);
            }
            if (AssignEmployeeCompetences != false) {
                output.WriteRawTag(216, 1);
                output.WriteBool(AssignEmployeeCompetences);
            }
            // The codec's tag 226 is (28 << 3) | 2, so the list is written packed: one tag, a byte
            // length, and then each long as a varint. An empty list writes nothing.
            idEmployeeCompetences_.WriteTo(ref output, _repeated_idEmployeeCompetences_codec);
            if (AssignEmployeeTasks != false) {
                output.WriteRawTag(232, 1);
                output.WriteBool(AssignEmployeeTasks);
            }
            // Packed under tag 242 = (30 << 3) | 2, in the same way as the competences list.
            idEmployeeTasks_.WriteTo(ref output, _repeated_idEmployeeTasks_codec);
            if (AssignAccessesEnabled != false) {
                output.WriteRawTag(248, 1);
                output.WriteBool(AssignAccessesEnabled);
            }
            if (AccessesEnabled != false) {
                // 128, 2 encodes 256 = 32 << 3: the low seven bits are 0, giving 128 with the
                // continuation bit, and 256 >> 7 = 2.
                output.WriteRawTag(128, 2);
                output.WriteBool(AccessesEnabled);
            }
            if (AssignEnableMobileApp != false) {
                output.WriteRawTag(136, 2);
                output.WriteBool(AssignEnableMobileApp);
            }
            if (EnableMobileApp != false) {
                // 144, 2 encodes 272 = 34 << 3: 272 - 256 = 16, plus 128 gives 144, followed by 2.
                output.WriteRawTag(144, 2);
                output.WriteBool(EnableMobileApp);
            }
            if (AssignDisableMobileClocking != false) {
                output.WriteRawTag(152, 2);
                output.WriteBool(AssignDisableMobileClocking);
            }
            if (DisableMobileClocking != false) {
                output.WriteRawTag(160, 2);
                output.WriteBool(DisableMobileClocking);
            }
            if (AssignDisableMobilePortal != false) {
                output.WriteRawTag(168, 2);
                output.WriteBool(AssignDisableMobilePortal);
            }
            if (DisableMobilePortal != false) {
                // 176, 2 encodes 304 = 38 << 3, the highest known field.
                output.WriteRawTag(176, 2);
                output.WriteBool(DisableMobilePortal);
            }
            // Unknown fields come after all known ones, so a message that passes through this type
            // keeps their bytes, though they now follow the known fields.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            // Returns the exact byte count InternalWriteTo would produce for the current values.
            // Buffer sizing and the length prefix written when this message is nested in another
            // both rely on it.
            int size = 0;
            if (AssignTimeProfile != false) {
                // One byte for tag 8 and one byte for the bool value.
                size += 1 + 1;
            }
            if (idTimeProfile_ != null) {
                // The codec includes the one-byte tag 18, the wrapper's length prefix and the
                // wrapper body.
                size += _single_idTimeProfile_codec.CalculateSizeWithTag(IdTimeProfile);
            }
            if (AssignTimeProfile2 != false) {
                size += 1 + 1;
            }
            if (idTimeProfile2_ != null) {
                size += _single_idTimeProfile2_codec.CalculateSizeWithTag(IdTimeProfile2);
            }
            if (AssignTimeProfile3 != false) {
                size += 1 + 1;
            }
            if (idTimeProfile3_ != null) {
                size += _single_idTimeProfile3_codec.CalculateSizeWithTag(IdTimeProfile3);
            }
            if (AssignTimeProfileValidFrom != false) {
                size += 1 + 1;
            }
            if (timeProfileValidFrom_ != null) {
                // One byte for tag 66. ComputeMessageSize adds the Timestamp's length prefix and
                // its body.
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(TimeProfileValidFrom);
            }
            if (AssignTimeProfile2ValidFrom != false) {
                size += 1 + 1;
            }
            if (timeProfile2ValidFrom_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(TimeProfile2ValidFrom);
            }
            if (AssignTimeProfile3ValidFrom != false) {
                size += 1 + 1;
            }
            if (timeProfile3ValidFrom_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(TimeProfile3ValidFrom);
            }
            if (AssignRecalculationProfile != false) {
                size += 1 + 1;
            }
            if (idRecalculationProfile_ != null) {
                size += _single_idRecalculationProfile_codec.CalculateSizeWithTag(IdRecalculationProfile);
            }
            if (AssignReclassificationSchema != false) {
                size += 1 + 1;
            }
            if (idReclassificationSchema_ != null) {
                size += _single_idReclassificationSchema_codec.CalculateSizeWithTag(IdReclassificationSchema);
            }
            if (AssignAccessProfile != false) {
                // Field numbers 16 and up have tags of 128 or more, so the tag takes two varint
                // bytes, plus one byte for the bool. For field 17 that is 2 + 1 = 3 bytes,
                // matching the bytes 136, 1, 1.
                size += 2 + 1;
            }
            if (idAccessProfile_ != null) {
                // Tag 146 for field 18 takes two bytes. The codec's size result covers that as
                // well.
                size += _single_idAccessProfile_codec.CalculateSizeWithTag(IdAccessProfile);
            }
            if (AssignTmcAccessProfile != false) {
                size += 2 + 1;
            }
            if (idAccessProfileTmc_ != null) {
                size += _single_idAccessProfileTmc_codec.CalculateSizeWithTag(IdAccessProfileTmc);
            }
            if (AssignQualification != false) {
                size += 2 + 1;
            }
            if (idQualification_ != null) {
                size += _single_idQualification_codec.CalculateSizeWithTag(IdQualification);
            }
            if (AssignEmployeeLevel != false) {
                size += 2 + 1;
            }
            if (idEmployeeLevel_ != null) {
                size += _single_idEmployeeLevel_codec.CalculateSizeWithTag(IdEmployeeLevel);
            }
            if (AssignCostCenter != false) {
                size += 2 + 1;
            }
            if (idCostCenter_ != null) {
                size += _single_idCostCenter_codec.CalculateSizeWithTag(IdCostCenter);
            }
            if (AssignEmployeeCompetences != false) {
                size += 2 + 1;
            }
            // Adds the packed block: the two-byte tag, the length varint and each element's varint
            // size. For [1, 300] that is 2 + 1 + (1 + 2) = 6 bytes, and an empty list adds 0.
            size += idEmployeeCompetences_.CalculateSize(_repeated_idEmployeeCompetences_codec);
            if (AssignEmployeeTasks != false) {
                size += 2 + 1;
            }
            size += idEmployeeTasks_.CalculateSize(_repeated_idEmployeeTasks_codec);
            if (AssignAccessesEnabled != false) {
                size += 2 + 1;
            }
            if (AccessesEnabled != false) {
                // 3 bytes: tag 256 as 128, 2, then the bool byte.
                size += 2 + 1;
            }
            if (AssignEnableMobileApp != false) {
                size += 2 + 1;
            }
            if (EnableMobileApp != false) {
                size += 2 + 1;
            }
            if (AssignDisableMobileClocking != false) {
                size += 2 + 1;
            }
            if (DisableMobileClocking != false) {
                size += 2 + 1;
            }
            if (AssignDisableMobilePortal != false) {
                size += 2 + 1;
            }
            if (DisableMobilePortal != false) {
                size += 2 + 1;
            }
            if (_unknownFields != null) {
                // Counted last, matching the position where InternalWriteTo writes the unknown
                // fields.
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(EmployeeApplicableSettingsDto other) {
            // Merging from null changes nothing.
            if (other == null) {
                return;
            }
            // Only a true value is copied, so merging can set a flag but never clear one. If this
            // instance has AssignTimeProfile true and other has false, the result stays true.
            if (other.AssignTimeProfile != false) {
                AssignTimeProfile = other.AssignTimeProfile;
            }
            if (other.idTimeProfile_ != null) {
                // Other's value replaces ours when ours is null or theirs is non-zero. With ours 5
                // and other 0 the result stays 5; with ours null and other 0 it becomes 0; with
                // ours 5 and other 9 it becomes 9.
                if (idTimeProfile_ == null || other.IdTimeProfile != 0L) {
                    IdTimeProfile = other.IdTimeProfile;
                }
            }
            if (other.AssignTimeProfile2 != false) {
                AssignTimeProfile2 = other.AssignTimeProfile2;
            }
            if (other.idTimeProfile2_ != null) {
                if (idTimeProfile2_ == null || other.IdTimeProfile2 != 0L) {
                    IdTimeProfile2 = other.IdTimeProfile2;
                }
            }
            if (other.AssignTimeProfile3 != false) {
                AssignTimeProfile3 = other.AssignTimeProfile3;
            }
            if (other.idTimeProfile3_ != null) {
                if (idTimeProfile3_ == null || other.IdTimeProfile3 != 0L) {
                    IdTimeProfile3 = other.IdTimeProfile3;
                }
            }
            if (other.AssignTimeProfileValidFrom != false) {
                AssignTimeProfileValidFrom = other.AssignTimeProfileValidFrom;
            }
            if (other.timeProfileValidFrom_ != null) {
                // An empty Timestamp is created only when we have none, and other's seconds and
                // nanos are then merged into it. An existing Timestamp is updated in place rather
                // than replaced.
                if (timeProfileValidFrom_ == null) {
                    TimeProfileValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                }
                TimeProfileValidFrom.MergeFrom(other.TimeProfileValidFrom);
            }
            if (other.AssignTimeProfile2ValidFrom != false) {
                AssignTimeProfile2ValidFrom = other.AssignTimeProfile2ValidFrom;
            }
            if (other.timeProfile2ValidFrom_ != null) {
                if (timeProfile2ValidFrom_ == null) {
                    TimeProfile2ValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                }
                TimeProfile2ValidFrom.MergeFrom(other.TimeProfile2ValidFrom);
            }
            if (other.AssignTimeProfile3ValidFrom != false) {
                AssignTimeProfile3ValidFrom = other.AssignTimeProfile3ValidFrom;
            }
            if (other.timeProfile3ValidFrom_ != null) {
                if (timeProfile3ValidFrom_ == null) {
                    TimeProfile3ValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                }
                TimeProfile3ValidFrom.MergeFrom(other.TimeProfile3ValidFrom);
            }
            if (other.AssignRecalculationProfile != false) {
                AssignRecalculationProfile = other.AssignRecalculationProfile;
            }
            if (other.idRecalculationProfile_ != null) {
                if (idRecalculationProfile_ == null || other.IdRecalculationProfile != 0L) {
                    IdRecalculationProfile = other.IdRecalculationProfile;
                }
            }
            if (other.AssignReclassificationSchema != false) {
                AssignReclassificationSchema = other.AssignReclassificationSchema;
            }
            if (other.idReclassificationSchema_ != null) {
                if (idReclassificationSchema_ == null || other.IdReclassificationSchema != 0L) {
                    IdReclassificationSchema = other.IdReclassificationSchema;
                }
            }
            if (other.AssignAccessProfile != false) {
                AssignAccessProfile = other.AssignAccessProfile;
            }
            if (other.idAccessProfile_ != null) {
                if (idAccessProfile_ == null || other.IdAccessProfile != 0L) {
                    IdAccessProfile = other.IdAccessProfile;
                }
            }
            if (other.AssignTmcAccessProfile != false) {
                AssignTmcAccessProfile = other.AssignTmcAccessProfile;
            }
            if (other.idAccessProfileTmc_ != null) {
                if (idAccessProfileTmc_ == null || other.IdAccessProfileTmc != 0L) {
                    IdAccessProfileTmc = other.IdAccessProfileTmc;
                }
            }
            if (other.AssignQualification != false) {
                AssignQualification = other.AssignQualification;
            }
            if (other.idQualification_ != null) {
                if (idQualification_ == null || other.IdQualification != 0L) {
                    IdQualification = other.IdQualification;
                }
            }
            if (other.AssignEmployeeLevel != false) {
                AssignEmployeeLevel = other.AssignEmployeeLevel;
            }
            if (other.idEmployeeLevel_ != null) {
                if (idEmployeeLevel_ == null || other.IdEmployeeLevel != 0L) {
                    IdEmployeeLevel = other.IdEmployeeLevel;
                }
            }
            if (other.AssignCostCenter != false) {
                AssignCostCenter = other.AssignCostCenter;
            }
            if (other.idCostCenter_ != null) {
                if (idCostCenter_ == null || other.IdCostCenter != 0L) {
                    IdCostCenter = other.IdCostCenter;
                }
            }
            if (other.AssignEmployeeCompetences != false) {
                AssignEmployeeCompetences = other.AssignEmployeeCompetences;
            }
            // Other's elements are appended after ours and duplicates are kept. For example, [1,
            // 2] merged with [2, 3] gives [1, 2, 2, 3].
            idEmployeeCompetences_.Add(other.idEmployeeCompetences_);
            if (other.AssignEmployeeTasks != false) {
                AssignEmployeeTasks = other.AssignEmployeeTasks;
            }
            idEmployeeTasks_.Add(other.idEmployeeTasks_);
            if (other.AssignAccessesEnabled != false) {
                AssignAccessesEnabled = other.AssignAccessesEnabled;
            }
            // Like the flags, a plain bool value is copied only when true, so a merge cannot turn
            // AccessesEnabled from true to false.
            if (other.AccessesEnabled != false) {
                AccessesEnabled = other.AccessesEnabled;
            }
            if (other.AssignEnableMobileApp != false) {
                AssignEnableMobileApp = other.AssignEnableMobileApp;
            }
            if (other.EnableMobileApp != false) {
                EnableMobileApp = other.EnableMobileApp;
            }
            if (other.AssignDisableMobileClocking != false) {
                AssignDisableMobileClocking = other.AssignDisableMobileClocking;
            }
            if (other.DisableMobileClocking != false) {
                DisableMobileClocking = other.DisableMobileClocking;
            }
            if (other.AssignDisableMobilePortal != false) {
                AssignDisableMobilePortal = other.AssignDisableMobilePortal;
            }
            if (other.DisableMobilePortal != false) {
                DisableMobilePortal = other.DisableMobilePortal;
            }
            // Combines both unknown field sets, so data under unrecognised tags from either
            // message is kept.
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            // ReadRawMessage routes into InternalMergeFrom below. Fields already set in this
            // instance are merged with the input rather than reset first.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 once the input or the current message limit is exhausted, which
            // ends the loop. Tags arrive in any order, and each one is matched independently.
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        // Any tag without a case, including a known field number sent with an
                        // unexpected wire type, is stored in _unknownFields so that it can be
                        // written back out.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8: {
                        AssignTimeProfile = input.ReadBool();
                        break;
                    }
                    case 18: {
                        long? value = _single_idTimeProfile_codec.Read(ref input);
                        // Applies the same rule as MergeFrom(other). If field 2 appears twice,
                        // first as 7 and then as 0, the result stays 7; a 0 is only taken when
                        // nothing was stored yet.
                        if (idTimeProfile_ == null || value != 0L) {
                            IdTimeProfile = value;
                        }
                        break;
                    }
                    case 24: {
                        AssignTimeProfile2 = input.ReadBool();
                        break;
                    }
                    case 34: {
                        long? value = _single_idTimeProfile2_codec.Read(ref input);
                        if (idTimeProfile2_ == null || value != 0L) {
                            IdTimeProfile2 = value;
                        }
                        break;
                    }
                    case 40: {
                        AssignTimeProfile3 = input.ReadBool();
                        break;
                    }
                    case 50: {
                        long? value = _single_idTimeProfile3_codec.Read(ref input);
                        if (idTimeProfile3_ == null || value != 0L) {
                            IdTimeProfile3 = value;
                        }
                        break;
                    }
                    case 56: {
                        AssignTimeProfileValidFrom = input.ReadBool();
                        break;
                    }
                    case 66: {
                        // Reads into the existing Timestamp when there is one, so repeated
                        // occurrences of field 8 merge into a single value instead of replacing
                        // it.
                        if (timeProfileValidFrom_ == null) {
                            TimeProfileValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                        }
                        input.ReadMessage(TimeProfileValidFrom);
                        break;
                    }
                    case 72: {
                        AssignTimeProfile2ValidFrom = input.ReadBool();
                        break;
                    }
                    case 82: {
                        if (timeProfile2ValidFrom_ == null) {
                            TimeProfile2ValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                        }
                        input.ReadMessage(TimeProfile2ValidFrom);
                        break;
                    }
                    case 88: {
                        AssignTimeProfile3ValidFrom = input.ReadBool();
                        break;
                    }
                    case 98: {
                        if (timeProfile3ValidFrom_ == null) {
                            TimeProfile3ValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                        }
                        input.ReadMessage(TimeProfile3ValidFrom);
                        break;
                    }
                    case 104: {
                        AssignRecalculationProfile = input.ReadBool();
                        break;
                    }
                    case 114: {
                        long? value = _single_idRecalculationProfile_codec.Read(ref input);
                        if (idRecalculationProfile_ == null || value != 0L) {
                            IdRecalculationProfile = value;
                        }
                        break;
                    }
                    case 120: {
                        AssignReclassificationSchema = input.ReadBool();
                        break;
                    }
                    case 130: {
                        long? value = _single_idReclassificationSchema_codec.Read(ref input);
                        if (idReclassificationSchema_ == null || value != 0L) {
                            IdReclassificationSchema = value;
                        }
                        break;
                    }
                    // Case labels hold the decoded tag value. 136 is 17 << 3, even though it was
                    // written as the two bytes 136, 1.
                    case 136: {
                        AssignAccessProfile = input.ReadBool();
                        break;
                    }
                    case 146: {
                        long? value = _single_idAccessProfile_codec.Read(ref input);
                        if (idAccessProfile_ == null || value != 0L) {
                            IdAccessProfile = value;
                        }
                        break;
                    }
                    case 152: {
                        AssignTmcAccessProfile = input.ReadBool();
                        break;
                    }
                    case 162: {
                        long? value = _single_idAccessProfileTmc_codec.Read(ref input);
                        if (idAccessProfileTmc_ == null || value != 0L) {
                            IdAccessProfileTmc = value;
                        }
                        break;
                    }
                    case 168: {
                        AssignQualification = input.ReadBool();
                        break;
                    }
                    case 178: {
                        long? value = _single_idQualification_codec.Read(ref input);
                        if (idQualification_ == null || value != 0L) {
                            IdQualification = value;
                        }
                        break;
                    }
                    case 184: {
                        AssignEmployeeLevel = input.ReadBool();
                        break;
                    }
                    case 194: {
                        long? value = _single_idEmployeeLevel_codec.Read(ref input);
                        if (idEmployeeLevel_ == null || value != 0L) {
                            IdEmployeeLevel = value;
                        }
                        break;
                    }
                    case 200: {
                        AssignCostCenter = input.ReadBool();
                        break;
                    }
                    case 210: {
                        long? value = _single_idCostCenter_codec.Read(ref input);
                        if (idCostCenter_ == null || value != 0L) {
                            IdCostCenter = value;
                        }
                        break;
                    }
                    case 216: {
                        AssignEmployeeCompetences = input.ReadBool();
                        break;
                    }
                    // 224 is (28 << 3) | 0, an unpacked single varint, and 226 is the packed form.
                    // Both are accepted, and AddEntriesFrom appends to the list rather than
                    // replacing it.
                    case 224:
                    case 226: {
                        idEmployeeCompetences_.AddEntriesFrom(ref input, _repeated_idEmployeeCompetences_codec);
                        break;
                    }
                    case 232: {
                        AssignEmployeeTasks = input.ReadBool();
                        break;
                    }
                    case 240:
                    case 242: {
                        idEmployeeTasks_.AddEntriesFrom(ref input, _repeated_idEmployeeTasks_codec);
                        break;
                    }
                    case 248: {
                        AssignAccessesEnabled = input.ReadBool();
                        break;
                    }
                    // 256 is (32 << 3) | 0, the decoded form of the two bytes 128, 2 written for
                    // AccessesEnabled.
                    case 256: {
                        AccessesEnabled = input.ReadBool();
                        break;
                    }
                    case 264: {
                        AssignEnableMobileApp = input.ReadBool();
                        break;
                    }
                    case 272: {
                        EnableMobileApp = input.ReadBool();
                        break;
                    }
                    case 280: {
                        AssignDisableMobileClocking = input.ReadBool();
                        break;
                    }
                    case 288: {
                        DisableMobileClocking = input.ReadBool();
                        break;
                    }
                    case 296: {
                        AssignDisableMobilePortal = input.ReadBool();
                        break;
                    }
                    case 304: {
                        DisableMobilePortal = input.ReadBool();
                        break;
                    }
                }
            }
        }

        #region Codecs
        /// <summary>
        /// Encodes a long? as a wrapper message under tag 18. Callers check for null before calling
        /// it, so it is only given present values.
        /// </summary>
        private static readonly pb::FieldCodec<long?> _single_idTimeProfile_codec = pb::FieldCodec.ForStructWrapper<long>(18);
        private static readonly pb::FieldCodec<long?> _single_idTimeProfile2_codec = pb::FieldCodec.ForStructWrapper<long>(34);
        private static readonly pb::FieldCodec<long?> _single_idTimeProfile3_codec = pb::FieldCodec.ForStructWrapper<long>(50);
        private static readonly pb::FieldCodec<long?> _single_idRecalculationProfile_codec = pb::FieldCodec.ForStructWrapper<long>(114);
        private static readonly pb::FieldCodec<long?> _single_idReclassificationSchema_codec = pb::FieldCodec.ForStructWrapper<long>(130);
        private static readonly pb::FieldCodec<long?> _single_idAccessProfile_codec = pb::FieldCodec.ForStructWrapper<long>(146);
        private static readonly pb::FieldCodec<long?> _single_idAccessProfileTmc_codec = pb::FieldCodec.ForStructWrapper<long>(162);
        private static readonly pb::FieldCodec<long?> _single_idQualification_codec = pb::FieldCodec.ForStructWrapper<long>(178);
        private static readonly pb::FieldCodec<long?> _single_idEmployeeLevel_codec = pb::FieldCodec.ForStructWrapper<long>(194);
        private static readonly pb::FieldCodec<long?> _single_idCostCenter_codec = pb::FieldCodec.ForStructWrapper<long>(210);
        /// <summary>
        /// ForInt64 with tag 226, whose wire type is 2, so the list codec writes the packed form
        /// while reading still accepts the unpacked tag 224.
        /// </summary>
        private static readonly pb::FieldCodec<long> _repeated_idEmployeeCompetences_codec
            = pb::FieldCodec.ForInt64(226);
        /// <summary>
        /// Packed list codec for field 30 under tag 242 = (30 &lt;&lt; 3) | 2.
        /// </summary>
        private static readonly pb::FieldCodec<long> _repeated_idEmployeeTasks_codec
            = pb::FieldCodec.ForInt64(242);

        #endregion

        /// <summary>Parser for this message type.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.MessageParser<EmployeeApplicableSettingsDto> Parser { get { return _parser; } }

        /// <summary>Descriptor for this message type.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            // Takes the first message type from the file descriptor held by
            // EmployeeApplicableSettingsReflection. Index 0 depends on this type's position in
            // that descriptor.
            get { return EmployeeApplicableSettingsReflection.Descriptor.MessageTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
            // The IMessage member returns the same static descriptor as the Descriptor property.
            get { return Descriptor; }
        }

        /// <summary>
        /// The parser uses this factory to get a fresh empty instance for each parse and then
        /// merges the input into it through InternalMergeFrom.
        /// </summary>
        private static readonly global::Google.Protobuf.MessageParser<EmployeeApplicableSettingsDto> _parser = new global::Google.Protobuf.MessageParser<EmployeeApplicableSettingsDto>(() => new EmployeeApplicableSettingsDto());
    }

    #endregion
}
