#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Attendance {

  /// <summary>Holder for reflection information generated from Protos/Attendance/Model/enums.proto</summary>
  public static partial class EnumsReflection {
    #region Descriptor
    /// <summary>File descriptor for Protos/Attendance/Model/enums.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The runtime initialises the class before its first static member is used, so the static
      // constructor has already run when this getter executes. The value returned is therefore the
      // built descriptor rather than null, unless initialisation threw. The same instance comes
      // back on every call, so callers can compare descriptors by reference.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only at the end of the static constructor and never written elsewhere in this
    /// class. Because it is private, nothing outside this class can replace it once the enum types
    /// have been bound to it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this constructor at most once and blocks other threads that touch the class
    /// until it finishes, so concurrent first reads of Descriptor all see one fully built instance.
    /// If any step throws, the type stays unusable for the rest of the process. Every later access
    /// then raises TypeInitializationException instead of retrying.
    /// </summary>
    static EnumsReflection() {
      // The fragments are joined into one Base64 string before decoding, so only the joined text
      // matters. Rewrapping the fragments is harmless only if the concatenation stays identical,
      // while any changed character alters the decoded bytes. The result is a serialized file
      // descriptor that the protobuf runtime parses next. A malformed string fails here with
      // FormatException before any descriptor exists.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiNQcm90b3MvQXR0ZW5kYW5jZS9Nb2RlbC9lbnVtcy5wcm90byqiAgoQQWJz",
            "ZW5jZVByb29mVHlwZRIfChtBQlNFTkNFX1BST09GX1RZUEVfQVNTSUdORUQQ",
            "ABIfChtBQlNFTkNFX1BST09GX1RZUEVfQ09NUExFVEUQARIlCiFBQlNFTkNF",
            "X1BST09GX1RZUEVfQ09NUExFVEVfUklHSUQQAhInCiNBQlNFTkNFX1BST09G",
            "X1RZUEVfUEFSVElBTF9GTEVYSUJMRRADEiQKIEFCU0VOQ0VfUFJPT0ZfVFlQ",
            "RV9QQVJUSUFMX1JJR0lEEAQSLAooQUJTRU5DRV9QUk9PRl9UWVBFX0NPTVBM",
            "RVRFX05PX0NMT0NLSU5HUxAFEigKJEFCU0VOQ0VfUFJPT0ZfVFlQRV9DT01Q",
            "TEVURV9GTEVYSUJMRRAGKpMBChZBYnNlbmNlUHJvb2ZBc3NpZ25Nb2RlEiEK",
            "HUFCU0VOQ0VfUFJPT0ZfQVNTSUdOX01PREVfQUREEAASLworQUJTRU5DRV9Q",
            "Uk9PRl9BU1NJR05fTU9ERV9BU1NJR05fSUZfTUlTU0lORxABEiUKIUFCU0VO",
            "Q0VfUFJPT0ZfQVNTSUdOX01PREVfUkVQTEFDRRACKqABCg1CYXNlVm9pY2VU",
            "eXBlEhwKGEJBU0VfVk9JQ0VfVFlQRV9QUkVTRU5DRRAAEhsKF0JBU0VfVk9J",
            "Q0VfVFlQRV9BQlNFTkNFEAESHAoYQkFTRV9WT0lDRV9UWVBFX09WRVJUSU1F",
            "EAISGQoVQkFTRV9WT0lDRV9UWVBFX09USEVSEAMSGwoXQkFTRV9WT0lDRV9U",
            "WVBFX05VTUVSSUMQBCrmAQoYQ2xvY2tpbmdDb21wdXRhdGlvblN0YXRlEiYK",
            "IkNMT0NLSU5HX0NPTVBVVEFUSU9OX1NUQVRFX1JFR1VMQVIQABIsCihDTE9D",
            "S0lOR19DT01QVVRBVElPTl9TVEFURV9JTl9SSUdJRF9CQU5EEAESNAowQ0xP",
            "Q0tJTkdfQ09NUFVUQVRJT05fU1RBVEVfVU5BVVRIT1JJWkVEX1RFUk1JTkFM",
            "EAISPgo6Q0xPQ0tJTkdfQ09NUFVUQVRJT05fU1RBVEVfSU5DT05TSVNURU5U",
            "X1dJVEhfUExBTk5FRF9TSElGVBADKnAKFUNsb2NraW5nRGlyZWN0aW9uVHlw",
            "ZRIZChVDTE9DS0lOR19ESVJFQ1RJT05fSU4QABIaChZDTE9DS0lOR19ESVJF",
            "Q1RJT05fT1VUEAESIAocQ0xPQ0tJTkdfRElSRUNUSU9OX1VOREVGSU5FRBAC",
            "Kt0CChJDbG9ja2luZ1NvdXJjZVR5cGUSIQodQ0xPQ0tJTkdfU09VUkNFX1RZ",
            "UEVfVEVSTUlOQUwQABIfChtDTE9DS0lOR19TT1VSQ0VfVFlQRV9NQU5VQUwQ",
            "ARIhCh1DTE9DS0lOR19TT1VSQ0VfVFlQRV9JTVBPUlRFRBACEhwKGENMT0NL",
            "SU5HX1NPVVJDRV9UWVBFX1dFQhADEikKJUNMT0NLSU5HX1NPVVJDRV9UWVBF",
            "X0VNUExPWUVFX1JFUVVFU1QQBBIlCiFDTE9DS0lOR19TT1VSQ0VfVFlQRV9J",
            "TVBPUlRFRF9TTVMQBRImCiJDTE9DS0lOR19TT1VSQ0VfVFlQRV9JTVBPUlRF",
            "RF9NQUlMEAYSIwofQ0xPQ0tJTkdfU09VUkNFX1RZUEVfV0VCX01PQklMRRAH",
            "EiMKH0NMT0NLSU5HX1NPVVJDRV9UWVBFX01PQklMRV9BUFAQCCqkAQoNQ2xv",
            "Y2tpbmdTdGF0ZRIYChRDTE9DS0lOR19TVEFURV9WQUxJRBAAEiAKHENMT0NL",
            "SU5HX1NUQVRFX1VOS05PV05fQkFER0UQARIcChhDTE9DS0lOR19TVEFURV9E",
            "T19OT19VU0UQAhIcChhDTE9DS0lOR19TVEFURV9ESVNDQVJERUQQAxIbChdD",
            "TE9DS0lOR19TVEFURV9SRUpFQ1RFRBAEKpABChVDb21wdXRlZFZvaWNlVW5p",
            "dFR5cGUSJQohQ09NUFVURURfVk9JQ0VfVU5JVF9UWVBFX0FTX0hPVVJTEAAS",
            "JAogQ09NUFVURURfVk9JQ0VfVU5JVF9UWVBFX0FTX0RBWVMQARIqCiZDT01Q",
            "VVRFRF9WT0lDRV9VTklUX1RZUEVfQVNfUEVSQ0VOVEFHRRACKlsKFENvbXB1",
            "dGF0aW9uVm9pY2VUeXBlEh4KGkNPTVBVVEFUSU9OX1ZPSUNFX1RZUEVfQURE",
            "EAASIwofQ09NUFVUQVRJT05fVk9JQ0VfVFlQRV9TVUJUUkFDVBABKosDCh5F",
            "bXBsb3llZUNsb2NraW5nUmVqZWN0aW9uQ2F1c2USLworRU1QTE9ZRUVfQ0xP",
            "Q0tJTkdfUkVKRUNUSU9OX0NBVVNFX1VOREVGSU5FRBAAEjQKMEVNUExPWUVF",
            "X0NMT0NLSU5HX1JFSkVDVElPTl9DQVVTRV9FTVBMT1lFRVVLTk9XThABEjsK",
            "N0VNUExPWUVFX0NMT0NLSU5HX1JFSkVDVElPTl9DQVVTRV9FTVBMT1lFRU5P",
            "VEFVVEhPUklaRUQQAhI9CjlFTVBMT1lFRV9DTE9DS0lOR19SRUpFQ1RJT05f",
            "Q0FVU0VfRU1QTE9ZRUVQQVNTV09SREVYUElSRUQQAxI4CjRFTVBMT1lFRV9D",
            "TE9DS0lOR19SRUpFQ1RJT05fQ0FVU0VfQ0xPQ0tJTkdEVVBMSUNBVEVEEAQS",
            "TApIRU1QTE9ZRUVfQ0xPQ0tJTkdfUkVKRUNUSU9OX0NBVVNFX09VVF9PRl9B",
            "Q0NFUFRBQkxFX0dFT0xPQ0FUSU9OX1BPU0lUSU9OEAUqhQUKHEVtcGxveWVl",
            "UmVxdWVzdEFwcHJvdmFsU3RhdGUSQwo/RU1QTE9ZRUVfUkVRVUVTVF9BUFBS",
            "T1ZBTF9TVEFURV9XQUlUSU5HX0FQUFJPVkFMX0JZX1JFU1BPTlNJQkxFEAAS",
            "Pgo6RU1QTE9ZRUVfUkVRVUVTVF9BUFBST1ZBTF9TVEFURV9XQUlUSU5HX0FQ",
            "UFJPVkFMX0JZX09GRklDRRABEjoKNkVNUExPWUVFX1JFUVVFU1RfQVBQUk9W",
            "QUxfU1RBVEVfQVVUT01BVElDQUxMWV9BUFBST1ZFRBACEjsKN0VNUExPWUVF",
            "X1JFUVVFU1RfQVBQUk9WQUxfU1RBVEVfQVBQUk9WRURfQllfUkVTUE9OU0lC",
            "TEUQAxI2CjJFTVBMT1lFRV9SRVFVRVNUX0FQUFJPVkFMX1NUQVRFX0FQUFJP",
            "VkVEX0JZX09GRklDRRAEEjsKN0VNUExPWUVFX1JFUVVFU1RfQVBQUk9WQUxf",
            "U1RBVEVfUkVKRUNURURfQllfUkVTUE9OU0lCTEUQBRI2CjJFTVBMT1lFRV9S",
            "RVFVRVNUX0FQUFJPVkFMX1NUQVRFX1JFSkVDVEVEX0JZX09GRklDRRAGEkIK",
            "PkVNUExPWUVFX1JFUVVFU1RfQVBQUk9WQUxfU1RBVEVfV0FJVElOR19BUFBS",
            "T1ZBTF9CWV9TVVBFUlZJU09SEAcSOgo2RU1QTE9ZRUVfUkVRVUVTVF9BUFBS",
            "T1ZBTF9TVEFURV9BUFBST1ZFRF9CWV9TVVBFUlZJU09SEAgSOgo2RU1QTE9Z",
            "RUVfUkVRVUVTVF9BUFBST1ZBTF9TVEFURV9SRUpFQ1RFRF9CWV9TVVBFUlZJ",
            "U09SEAkqjQEKFEVtcGxveWVlUmVxdWVzdFN0YXRlEisKJ0VNUExPWUVFX1JF",
            "UVVFU1RfU1RBVEVfV0FJVElOR19BUFBST1ZBTBAAEiMKH0VNUExPWUVFX1JF",
            "UVVFU1RfU1RBVEVfQVBQUk9WRUQQARIjCh9FTVBMT1lFRV9SRVFVRVNUX1NU",
            "QVRFX1JFSkVDVEVEEAIq/gEKE0VtcGxveWVlUmVxdWVzdFR5cGUSJwojRU1Q",
            "TE9ZRUVfUkVRVUVTVF9UWVBFX0FCU0VOQ0VfUFJPT0YQABIiCh5FTVBMT1lF",
            "RV9SRVFVRVNUX1RZUEVfQ0xPQ0tJTkcQARIiCh5FTVBMT1lFRV9SRVFVRVNU",
            "X1RZUEVfT1ZFUlRJTUUQAhImCiJFTVBMT1lFRV9SRVFVRVNUX1RZUEVfRlJF",
            "RV9SRVFVRVNUEAMSJgoiRU1QTE9ZRUVfUkVRVUVTVF9UWVBFX0NBTkNFTExB",
            "VElPThAEEiYKIkVNUExPWUVFX1JFUVVFU1RfVFlQRV9BVkFJTEFCSUxJVFkQ",
            "BSpRChFNb2JpbGVIb2xpZGF5VHlwZRIcChhNT0JJTEVfSE9MSURBWV9UWVBF",
            "X05PTkUQABIeChpNT0JJTEVfSE9MSURBWV9UWVBFX0VBU1RFUhABKo8BChVQ",
            "bGFubmVkVGltZUFzc2lnbk1vZGUSIAocUExBTk5FRF9USU1FX0FTU0lHTl9N",
            "T0RFX0FERBAAEi4KKlBMQU5ORURfVElNRV9BU1NJR05fTU9ERV9BU1NJR05f",
            "SUZfTUlTU0lORxABEiQKIFBMQU5ORURfVElNRV9BU1NJR05fTU9ERV9SRVBM",
            "QUNFEAIqLgoMUGxhbm5pbmdUeXBlEh4KGlBMQU5OSU5HX1RZUEVfQVZBSUxB",
            "QklMSVRZEAAqjgEKI1JlY2xhc3NpZmljYXRpb25TY2hlbWFPcGVyYXRpb25U",
            "eXBlEjIKLlJFQ0xBU1NJRklDQVRJT05fU0NIRU1BX09QRVJBVElPTl9UWVBF",
            "X1JFUExBQ0UQABIzCi9SRUNMQVNTSUZJQ0FUSU9OX1NDSEVNQV9PUEVSQVRJ",
            "T05fVFlQRV9HRU5FUkFURRABKnwKE1RvdGFsaXplckFzc2lnbk1vZGUSIQod",
            "VE9UQUxJWkVSX0FTU0lHTl9NT0RFX1JFUExBQ0UQABIgChxUT1RBTElaRVJf",
            "QVNTSUdOX01PREVfVVBEQVRFEAESIAocVE9UQUxJWkVSX0FTU0lHTl9NT0RF",
            "X0lHTk9SRRACKpwBCh9Ub3RhbGl6ZXJBY2NydWVkQ29tcHV0YXRpb25Nb2Rl",
            "EjUKMVRPVEFMSVpFUl9BQ0NSVUVEX0NPTVBVVEFUSU9OX01PREVfRE9fTk9U",
            "X0NPTVBVVEUQABJCCj5UT1RBTElaRVJfQUNDUlVFRF9DT01QVVRBVElPTl9N",
            "T0RFX09OX1RPVEFMSVpFUl9USU1FTElGRV9SQVRJTxABKnUKGFRvdGFsaXpl",
            "ckNvbXB1dGF0aW9uTW9kZRIoCiRUT1RBTElaRVJfQ09NUFVUQVRJT05fTU9E",
            "RV9BUklUTUVUSUMQABIvCitUT1RBTElaRVJfQ09NUFVUQVRJT05fTU9ERV9P",
            "Tl9EVUVUSU1FX1JBVElPEAEqqAEKE1RvdGFsaXplckV4cGlyeU1vZGUSHgoa",
            "VE9UQUxJWkVSX0VYUElSWV9NT0RFX05PTkUQABIhCh1UT1RBTElaRVJfRVhQ",
            "SVJZX01PREVfUkVfSU5JVBABEikKJVRPVEFMSVpFUl9FWFBJUllfTU9ERV9D",
            "QVJSWV9PVkVSX0RBVEEQAhIjCh9UT1RBTElaRVJfRVhQSVJZX01PREVfQVNL",
            "X1ZBTFVFEAMq5gEKGFRvdGFsaXplclBlcmlvZGljaXR5VHlwZRIlCiFUT1RB",
            "TElaRVJfUEVSSU9ESUNJVFlfVFlQRV9XRUVLTFkQABImCiJUT1RBTElaRVJf",
            "UEVSSU9ESUNJVFlfVFlQRV9NT05USExZEAESJQohVE9UQUxJWkVSX1BFUklP",
            "RElDSVRZX1RZUEVfWUVBUkxZEAISJgoiVE9UQUxJWkVSX1BFUklPRElDSVRZ",
            "X1RZUEVfSU5fREFZUxADEiwKKFRPVEFMSVpFUl9QRVJJT0RJQ0lUWV9UWVBF",
            "X1RJTUVfSU5URVJWQUwQBCplChdUb3RhbGl6ZXJQcm9wb3J0aW9uTW9kZRIl",
            "CiFUT1RBTElaRVJfUFJPUE9SVElPTl9NT0RFX01PTlRITFkQABIjCh9UT1RB",
            "TElaRVJfUFJPUE9SVElPTl9NT0RFX0RBSUxZEAEqVgoUVm9pY2VBZ2dyZWdh",
            "dGlvbk1vZGUSHgoaQUdHUkVHQVRJT05fTU9ERV9JTkNSRU1FTlQQABIeChpB",
            "R0dSRUdBVElPTl9NT0RFX0RFQ1JFTUVOVBABKoIBChNWb2ljZUV4cG9ydFVu",
            "aXRUeXBlEiIKHlZPSUNFX0VYUE9SVF9VTklUX1RZUEVfREVGQVVMVBAAEiIK",
            "HlZPSUNFX0VYUE9SVF9VTklUX1RZUEVfQVNfREFZUxABEiMKH1ZPSUNFX0VY",
            "UE9SVF9VTklUX1RZUEVfQVNfSE9VUlMQAipnCg1Wb2ljZVVuaXRUeXBlEhwK",
            "GFZPSUNFX1VOSVRfVFlQRV9BU19IT1VSUxAAEhsKF1ZPSUNFX1VOSVRfVFlQ",
            "RV9BU19EQVlTEAESGwoXVk9JQ0VfVU5JVF9UWVBFX05VTUVSSUMQAiqZAQoW",
            "V29ya2luZ0RheUFub21hbHlMZXZlbBIqCiZXT1JLSU5HX0RBWV9BTk9NQUxZ",
            "X0xFVkVMX05PTl9CTE9DS0lORxAAEiYKIldPUktJTkdfREFZX0FOT01BTFlf",
            "TEVWRUxfQkxPQ0tJTkcQARIrCidXT1JLSU5HX0RBWV9BTk9NQUxZX0xFVkVM",
            "X0lORk9STUFUSU9OQUwQAiq+AwoVV29ya2luZ0RheUFub21hbHlUeXBlEiEK",
            "HVdPUktJTkdfREFZX0FOT01BTFlfVFlQRV9OT05FEAASMAosV09SS0lOR19E",
            "QVlfQU5PTUFMWV9UWVBFX05PX0NMT0NLSU5HU19JTl9EQVkQARI1CjFXT1JL",
            "SU5HX0RBWV9BTk9NQUxZX1RZUEVfQ0FOX05PVF9TRUxFQ1RfVElNRVRBQkxF",
            "EAISKwonV09SS0lOR19EQVlfQU5PTUFMWV9UWVBFX0VWRU5fQ0xPQ0tJTkdT",
            "EAMSQQo9V09SS0lOR19EQVlfQU5PTUFMWV9UWVBFX1dST05HX0NMT0NLSU5H",
            "U19PUkRFUl9BRlRFUl9ST1VORElORxAEEjwKOFdPUktJTkdfREFZX0FOT01B",
            "TFlfVFlQRV9SRUFMX0NMT0NLSU5HU19MRVNTX1RIRU5fTU9ERUxTEAUSOQo1",
            "V09SS0lOR19EQVlfQU5PTUFMWV9UWVBFX0pVU1RJRklFRF9XSVRIX0FCU0VO",
            "Q0VfVk9JQ0UQBhIwCixXT1JLSU5HX0RBWV9BTk9NQUxZX1RZUEVfQU5PTUFM",
            "T1VTX0NMT0NLSU5HUxAHKrUBCg9Xb3JraW5nRGF5U3RhdGUSJAogV09SS0lO",
            "R19EQVlfU1RBVEVfVE9fQkVfQ09NUFVURUQQABIeChpXT1JLSU5HX0RBWV9T",
            "VEFURV9DT01QVVRFRBABEh8KG1dPUktJTkdfREFZX1NUQVRFX0FOT01BTE9V",
            "UxACEh0KGVdPUktJTkdfREFZX1NUQVRFX1NJR05BTFMQAxIcChhXT1JLSU5H",
            "X0RBWV9TVEFURV9NQU5VQUwQBEIgqgIdVGVtcG9yYS5HcnBjLk1vZGVsLkF0",
            "dGVuZGFuY2ViBnByb3RvMw=="));
      // The empty dependency array means this descriptor imports no other file, so unlike the
      // clocking causal descriptor it triggers no other reflection class's initialisation.
      // FromGeneratedCode pairs the 29 enum CLR types, by position, with the enum declarations in
      // the decoded descriptor. Inserting, dropping or reordering an entry without changing the
      // descriptor to match would attach an enum's names and values to the wrong CLR type. The two
      // nulls mean no extensions and no message types. A parsing or linking failure throws here
      // and, like a decoding failure, leaves the class permanently uninitialised.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Zenrinia.Grpc.Model.Attendance.AbsenceProofType), typeof(global::Zenrinia.Grpc.Model.Attendance.AbsenceProofAssignMode), typeof(global::Zenrinia.Grpc.Model.Attendance.BaseVoiceType), typeof(global::Zenrinia.Grpc.Model.Attendance.ClockingComputationState), typeof(global::Zenrinia.Grpc.Model.Attendance.ClockingDirectionType), typeof(global::Zenrinia.Grpc.Model.Attendance.ClockingSourceType), typeof(global::Zenrinia.Grpc.Model.Attendance.ClockingState), typeof(global::Zenrinia.Grpc.Model.Attendance.ComputedVoiceUnitType), typeof(global::Zenrinia.Grpc.Model.Attendance.ComputationVoiceType), typeof(global::Zenrinia.Grpc.Model.Attendance.EmployeeClockingRejectionCause), typeof(global::Zenrinia.Grpc.Model.Attendance.EmployeeRequestApprovalState), typeof(global::Zenrinia.Grpc.Model.Attendance.EmployeeRequestState), typeof(global::Zenrinia.Grpc.Model.Attendance.EmployeeRequestType), typeof(global::Zenrinia.Grpc.Model.Attendance.MobileHolidayType), typeof(global::Zenrinia.Grpc.Model.Attendance.PlannedTimeAssignMode), typeof(global::Zenrinia.Grpc.Model.Attendance.PlanningType), typeof(global::Zenrinia.Grpc.Model.Attendance.ReclassificationSchemaOperationType), typeof(global::Zenrinia.Grpc.Model.Attendance.TotalizerAssignMode), typeof(global::Zenrinia.Grpc.Model.Attendance.TotalizerAccruedComputationMode), typeof(global::Zenrinia.Grpc.Model.Attendance.TotalizerComputationMode), typeof(global::Zenrinia.Grpc.Model.Attendance.TotalizerExpiryMode), typeof(global::Zenrinia.Grpc.Model.Attendance.TotalizerPeriodicityType), typeof(global::Zenrinia.Grpc.Model.Attendance.TotalizerProportionMode), typeof(global::Zenrinia.Grpc.Model.Attendance.VoiceAggregationMode), typeof(global::Zenrinia.Grpc.Model.Attendance.VoiceExportUnitType), typeof(global::Zenrinia.Grpc.Model.Attendance.VoiceUnitType), typeof(global::Zenrinia.Grpc.Model.Attendance.WorkingDayAnomalyLevel), typeof(global::Zenrinia.Grpc.Model.Attendance.WorkingDayAnomalyType), typeof(global::Zenrinia.Grpc.Model.Attendance.WorkingDayState), }, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
