#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Services.Attendance.Timesheet;

/// <summary>Holder for reflection information generated from Protos/Attendance/timesheet.proto</summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
public static class TimesheetReflection {

  #region Descriptor
  /// <summary>File descriptor for Protos/Attendance/timesheet.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    // The getter does no work of its own; the first read of this property makes the runtime run
    // the static constructor, so the value it returns has already been built. If that constructor
    // threw, every read here throws TypeInitializationException instead of returning null.
    get { return descriptor; }
  }
  /// <summary>
  /// Written exactly once, in the static constructor, and never reassigned afterwards. Every caller
  /// of Descriptor therefore shares this same instance for the life of the application domain.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// The runtime runs a static constructor at most once and blocks concurrent first readers until
  /// it finishes, so the descriptor is built without explicit locking. Its two steps run in a fixed
  /// order: the bytes are decoded before they are parsed. Any exception in either step leaves the
  /// class unusable for the rest of the process.
  /// </summary>
  static TimesheetReflection() {
    // string.Concat joins the chunks into one base64 string, and Convert.FromBase64String turns it
    // into the serialized descriptor bytes. The chunks are only meaningful when joined, so a
    // single chunk must not be edited, reordered or dropped. A malformed string throws
    // FormatException at this point, and that failure surfaces as a failed type initializer for
    // the class.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CiFQcm90b3MvQXR0ZW5kYW5jZS90aW1lc2hlZXQucHJvdG8aG2dvb2dsZS9w",
          "cm90b2J1Zi9lbXB0eS5wcm90bxofZ29vZ2xlL3Byb3RvYnVmL3RpbWVzdGFt",
          "cC5wcm90bxoeZ29vZ2xlL3Byb3RvYnVmL3dyYXBwZXJzLnByb3RvGiZQcm90",
          "b3MvQXR0ZW5kYW5jZS9Nb2RlbC9jbG9ja2luZy5wcm90bxosUHJvdG9zL0F0",
          "dGVuZGFuY2UvTW9kZWwvY3VycmVudF9yZXN1bHQucHJvdG8aNlByb3Rvcy9B",
          "dHRlbmRhbmNlL01vZGVsL3RpbWVzaGVldF9tb250aGx5X3RvdGFscy5wcm90",
          "bxopUHJvdG9zL0F0dGVuZGFuY2UvTW9kZWwvd29ya2luZ19kYXkucHJvdG8a",
          "MVByb3Rvcy9BdHRlbmRhbmNlL01vZGVsL3dvcmtpbmdfZGF5X2Fub21hbHku",
          "cHJvdG8aPFByb3Rvcy9BdHRlbmRhbmNlL01vZGVsL3dvcmtpbmdfZGF5X2V4",
          "dGVuZGVkX2RhdGFfcmVhZC5wcm90bxo9UHJvdG9zL0F0dGVuZGFuY2UvTW9k",
          "ZWwvd29ya2luZ19kYXlfZXh0ZW5kZWRfZGF0YV93cml0ZS5wcm90bxouUHJv",
          "dG9zL0F0dGVuZGFuY2UvTW9kZWwvd29ya2luZ19kYXlfaW5mby5wcm90bxol",
          "UHJvdG9zL0pvYnMvTW9kZWwvam9iX2xpc3RfaXRlbS5wcm90bxohUHJvdG9z",
          "L1N1cHBvcnQvY3VzdG9tX3R5cGVzLnByb3RvIlMKIkFwcGx5V29ya2luZ0Rh",
          "eUV4dGVuZGVkRGF0YVJlcXVlc3QSLQoEZGF0YRgBIAEoCzIfLldvcmtpbmdE",
          "YXlFeHRlbmRlZERhdGFXcml0ZUR0byKPAQocQXNzaWduVGltZXRhYmxlVG9E",
          "YXlzUmVxdWVzdBISCgppZEVtcGxveWVlGAEgASgDEjAKC2lkVGltZXRhYmxl",
          "GAIgASgLMhsuZ29vZ2xlLnByb3RvYnVmLkludDY0VmFsdWUSKQoFZGF0ZXMY",
          "AyADKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wIqMBChhGb3JjZUNv",
          "bXB1dGVEYXRlc1JlcXVlc3QSEQoJaWRDb21wYW55GAEgASgDEhMKC2lkRW1w",
          "bG95ZWVzGAIgAygDEikKBWRhdGVzGAMgAygLMhouZ29vZ2xlLnByb3RvYnVm",
          "LlRpbWVzdGFtcBIWCg5mb3JjZVJlY29tcHV0ZRgEIAEoCBIcChRyZWNvcmRD",
          "b21wdXRhdGlvbkxvZxgFIAEoCCIzChlGb3JjZUNvbXB1dGVEYXRlc1Jlc3Bv",
          "bnNlEhYKDmNvbXB1dGF0aW9uTG9nGAEgASgJIogBChlDb3B5UGFzdGVDbG9j",
          "a2luZ3NSZXF1ZXN0EhgKEGlkU291cmNlRW1wbG95ZWUYASABKAMSGAoQaWRU",
          "YXJnZXRFbXBsb3llZRgCIAEoAxIaChJpZFNvdXJjZVdvcmtpbmdEYXkYAyAB",
          "KAMSGwoTaWRUYXJnZXRXb3JraW5nRGF5cxgEIAMoAyJmChdDb3B5UGFzdGVS",
          "ZXN1bHRzUmVxdWVzdBISCgppZEVtcGxveWVlGAEgASgDEhoKEmlkU291cmNl",
          "V29ya2luZ0RheRgCIAEoAxIbChNpZFRhcmdldFdvcmtpbmdEYXlzGAMgAygD",
          "IrYBChhDb21wdXRlRGF0ZXNSYW5nZVJlcXVlc3QSEQoJaWRDb21wYW55GAEg",
          "ASgDEhMKC2lkRW1wbG95ZWVzGAIgAygDEi0KCWRhdGVTdGFydBgDIAEoCzIa",
          "Lmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASKwoHZGF0ZUVuZBgEIAEoCzIa",
          "Lmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASFgoOZm9yY2VSZWNvbXB1dGUY",
          "BSABKAgipwEKGEF1dGhvcml6ZU92ZXJ0aW1lUmVxdWVzdBIRCglpZENvbXBh",
          "bnkYASABKAMSEgoKaWRFbXBsb3llZRgCIAEoAxIpCgVkYXRlcxgDIAMoCzIa",
          "Lmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASEgoKbWF4TWludXRlcxgEIAEo",
          "BRIUCgxmb3JjZU1pbnV0ZXMYBSABKAUSDwoHY29tcHV0ZRgGIAEoCCJHChlE",
          "ZWxldGVNYW51YWxSZXN1bHRSZXF1ZXN0EhEKCWlkQ29tcGFueRgBIAEoAxIX",
          "Cg9pZEN1cnJlbnRSZXN1bHQYAiABKAMiigEKHEdldERhaWx5VGltZXNoZWV0",
          "RGF0YVJlcXVlc3QSGAoQaWRDb21wYW5pZXNHcm91cBgBIAEoAxIRCglpZENv",
          "bXBhbnkYAiABKAMSEwoLaWRFbXBsb3llZXMYAyADKAMSKAoEZGF0ZRgEIAEo",
          "CzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXAi2wEKFURhaWx5VGltZXNo",
          "ZWV0RGF0YUR0bxIiCghkYXlzRGF0YRgBIAMoCzIQLlRpbWVzaGVldERheUR0",
          "bxIhCghqb2JzTGlzdBgCIAMoCzIPLkpvYkxpc3RJdGVtRHRvEjIKBnRvdGFs",
          "cxgDIAMoCzIiLkRhaWx5VGltZXNoZWV0RGF0YUR0by5Ub3RhbHNFbnRyeRpH",
          "CgtUb3RhbHNFbnRyeRILCgNrZXkYASABKAMSJwoFdmFsdWUYAiABKAsyGC5j",
          "dXN0b21UeXBlcy5HcnBjRGVjaW1hbDoCOAEiSAodR2V0RGFpbHlUaW1lc2hl",
          "ZXREYXRhUmVzcG9uc2USJwoHcmVzdWx0cxgBIAMoCzIWLkRhaWx5VGltZXNo",
          "ZWV0RGF0YUR0byLmAgoPVGltZXNoZWV0RGF5RHRvEiQKDnZhbGlkQ2xvY2tp",
          "bmdzGAEgAygLMgwuQ2xvY2tpbmdEdG8SJAoOb3RoZXJDbG9ja2luZ3MYAiAD",
          "KAsyDC5DbG9ja2luZ0R0bxIoCgRkYXRlGAMgASgLMhouZ29vZ2xlLnByb3Rv",
          "YnVmLlRpbWVzdGFtcBISCgppZEVtcGxveWVlGAQgASgDEiIKB3Jlc3VsdHMY",
          "BSADKAsyES5DdXJyZW50UmVzdWx0RHRvEjIKE3dvcmtpbmdEYXlBbm9tYWxp",
          "ZXMYBiADKAsyFS5Xb3JraW5nRGF5QW5vbWFseUR0bxIiCgp3b3JraW5nRGF5",
          "GAcgASgLMg4uV29ya2luZ0RheUR0bxIqCg53b3JraW5nRGF5SW5mbxgIIAEo",
          "CzISLldvcmtpbmdEYXlJbmZvRHRvEiEKCGpvYnNMaXN0GAogAygLMg8uSm9i",
          "TGlzdEl0ZW1EdG8itAEKF0dldFRpbWVzaGVldERhdGFSZXF1ZXN0EhgKEGlk",
          "Q29tcGFuaWVzR3JvdXAYASABKAMSEQoJaWRDb21wYW55GAIgASgDEhIKCmlk",
          "RW1wbG95ZWUYAyABKAMSLAoIZnJvbURhdGUYBCABKAsyGi5nb29nbGUucHJv",
          "dG9idWYuVGltZXN0YW1wEioKBnRvRGF0ZRgFIAEoCzIaLmdvb2dsZS5wcm90",
          "b2J1Zi5UaW1lc3RhbXAi4QEKGEdldFRpbWVzaGVldERhdGFSZXNwb25zZRIi",
          "CghkYXlzRGF0YRgBIAMoCzIQLlRpbWVzaGVldERheUR0bxIhCghqb2JzTGlz",
          "dBgCIAMoCzIPLkpvYkxpc3RJdGVtRHRvEjUKBnRvdGFscxgDIAMoCzIlLkdl",
          "dFRpbWVzaGVldERhdGFSZXNwb25zZS5Ub3RhbHNFbnRyeRpHCgtUb3RhbHNF",
          "bnRyeRILCgNrZXkYASABKAMSJwoFdmFsdWUYAiABKAsyGC5jdXN0b21UeXBl",
          "cy5HcnBjRGVjaW1hbDoCOAEiTAoZR2V0VGltZXNoZWV0VG90YWxzUmVxdWVz",
          "dBISCgppZEVtcGxveWVlGAEgASgDEg0KBW1vbnRoGAIgASgFEgwKBHllYXIY",
          "AyABKAUiSAoaR2V0VGltZXNoZWV0VG90YWxzUmVzcG9uc2USKgoGdG90YWxz",
          "GAEgASgLMhouVGltZXNoZWV0TW9udGhseVRvdGFsc0R0byJ5CiBHZXRXb3Jr",
          "aW5nRGF5RXh0ZW5kZWREYXRhUmVxdWVzdBIUCgxpZFdvcmtpbmdEYXkYASAB",
          "KAMSEgoKaWRFbXBsb3llZRgCIAEoAxIrCgdkYXlEYXRlGAMgASgLMhouZ29v",
          "Z2xlLnByb3RvYnVmLlRpbWVzdGFtcCJRCiFHZXRXb3JraW5nRGF5RXh0ZW5k",
          "ZWREYXRhUmVzcG9uc2USLAoEZGF0YRgBIAEoCzIeLldvcmtpbmdEYXlFeHRl",
          "bmRlZERhdGFSZWFkRHRvIjwKElJlY2FsY3VsYXRlUmVxdWVzdBIRCglpZENv",
          "bXBhbnkYASABKAMSEwoLaWRFbXBsb3llZXMYAiADKAMi0wEKJVJlcGxhY2VC",
          "YXNlVm9pY2VBbmRTZXRBc01hbnVhbFJlcXVlc3QSEgoKaWRFbXBsb3llZRgB",
          "IAEoAxIoCgRkYXlzGAIgAygLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFt",
          "cBIcChRpZEJhc2VWb2ljZVRvUmVwbGFjZRgDIAEoAxI4ChNpZEJhc2VWb2lj",
          "ZVRvQXNzaWduGAQgASgLMhsuZ29vZ2xlLnByb3RvYnVmLkludDY0VmFsdWUS",
          "FAoMZGVsZXRlUmVzdWx0GAUgASgIIpYBChdTYXZlTWFudWFsUmVzdWx0UmVx",
          "dWVzdBIRCglpZENvbXBhbnkYASABKAMSEwoLaWRFbXBsb3llZXMYAiADKAMS",
          "KQoFZGF0ZXMYAyADKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEigK",
          "DWN1cnJlbnRSZXN1bHQYBCABKAsyES5DdXJyZW50UmVzdWx0RHRvIkcKGVNh",
          "dmVXb3JraW5nRGF5SW5mb1JlcXVlc3QSKgoOd29ya2luZ0RheUluZm8YASAB",
          "KAsyEi5Xb3JraW5nRGF5SW5mb0R0byJIChpTYXZlV29ya2luZ0RheUluZm9S",
          "ZXNwb25zZRIqCg53b3JraW5nRGF5SW5mbxgBIAEoCzISLldvcmtpbmdEYXlJ",
          "bmZvRHRvImsKK1NldE1hbnVhbFdvcmtpbmdEYXlBc05vdFJlY2FsY3VsYXRl",
          "ZFJlcXVlc3QSEQoJaWRDb21wYW55GAEgASgDEhIKCmlkRW1wbG95ZWUYAiAB",
          "KAMSFQoNaWRXb3JraW5nRGF5cxgDIAMoAyJgCiBTZXRXb3JraW5nRGF5c0Fz",
          "QXV0b21hdGljUmVxdWVzdBIRCglpZENvbXBhbnkYASABKAMSEgoKaWRFbXBs",
          "b3llZRgCIAEoAxIVCg1pZFdvcmtpbmdEYXlzGAMgAygDIogBCh1TZXRXb3Jr",
          "aW5nRGF5c0FzTWFudWFsUmVxdWVzdBIRCglpZENvbXBhbnkYASABKAMSEgoK",
          "aWRFbXBsb3llZRgCIAEoAxIVCg1pZFdvcmtpbmdEYXlzGAMgAygDEikKBWRh",
          "dGVzGAQgAygLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcDKXDAoUVGlt",
          "ZXNoZWV0R3JwY1NlcnZpY2USWgobQXBwbHlXb3JraW5nRGF5RXh0ZW5kZWRE",
          "YXRhEiMuQXBwbHlXb3JraW5nRGF5RXh0ZW5kZWREYXRhUmVxdWVzdBoWLmdv",
          "b2dsZS5wcm90b2J1Zi5FbXB0eRJOChVBc3NpZ25UaW1ldGFibGVUb0RheXMS",
          "HS5Bc3NpZ25UaW1ldGFibGVUb0RheXNSZXF1ZXN0GhYuZ29vZ2xlLnByb3Rv",
          "YnVmLkVtcHR5EkYKEUF1dGhvcml6ZU92ZXJ0aW1lEhkuQXV0aG9yaXplT3Zl",
          "cnRpbWVSZXF1ZXN0GhYuZ29vZ2xlLnByb3RvYnVmLkVtcHR5EkYKEUNvbXB1",
          "dGVEYXRlc1JhbmdlEhkuQ29tcHV0ZURhdGVzUmFuZ2VSZXF1ZXN0GhYuZ29v",
          "Z2xlLnByb3RvYnVmLkVtcHR5EkgKEkNvcHlQYXN0ZUNsb2NraW5ncxIaLkNv",
          "cHlQYXN0ZUNsb2NraW5nc1JlcXVlc3QaFi5nb29nbGUucHJvdG9idWYuRW1w",
          "dHkSRAoQQ29weVBhc3RlUmVzdWx0cxIYLkNvcHlQYXN0ZVJlc3VsdHNSZXF1",
          "ZXN0GhYuZ29vZ2xlLnByb3RvYnVmLkVtcHR5EkgKEkRlbGV0ZU1hbnVhbFJl",
          "c3VsdBIaLkRlbGV0ZU1hbnVhbFJlc3VsdFJlcXVlc3QaFi5nb29nbGUucHJv",
          "dG9idWYuRW1wdHkSSgoRRm9yY2VDb21wdXRlRGF0ZXMSGS5Gb3JjZUNvbXB1",
          "dGVEYXRlc1JlcXVlc3QaGi5Gb3JjZUNvbXB1dGVEYXRlc1Jlc3BvbnNlElYK",
          "FUdldERhaWx5VGltZXNoZWV0RGF0YRIdLkdldERhaWx5VGltZXNoZWV0RGF0",
          "YVJlcXVlc3QaHi5HZXREYWlseVRpbWVzaGVldERhdGFSZXNwb25zZRJHChBH",
          "ZXRUaW1lc2hlZXREYXRhEhguR2V0VGltZXNoZWV0RGF0YVJlcXVlc3QaGS5H",
          "ZXRUaW1lc2hlZXREYXRhUmVzcG9uc2USTQoSR2V0VGltZXNoZWV0VG90YWxz",
          "EhouR2V0VGltZXNoZWV0VG90YWxzUmVxdWVzdBobLkdldFRpbWVzaGVldFRv",
          "dGFsc1Jlc3BvbnNlEmIKGUdldFdvcmtpbmdEYXlFeHRlbmRlZERhdGESIS5H",
          "ZXRXb3JraW5nRGF5RXh0ZW5kZWREYXRhUmVxdWVzdBoiLkdldFdvcmtpbmdE",
          "YXlFeHRlbmRlZERhdGFSZXNwb25zZRI6CgtSZWNhbGN1bGF0ZRITLlJlY2Fs",
          "Y3VsYXRlUmVxdWVzdBoWLmdvb2dsZS5wcm90b2J1Zi5FbXB0eRJgCh5SZXBs",
          "YWNlQmFzZVZvaWNlQW5kU2V0QXNNYW51YWwSJi5SZXBsYWNlQmFzZVZvaWNl",
          "QW5kU2V0QXNNYW51YWxSZXF1ZXN0GhYuZ29vZ2xlLnByb3RvYnVmLkVtcHR5",
          "EkQKEFNhdmVNYW51YWxSZXN1bHQSGC5TYXZlTWFudWFsUmVzdWx0UmVxdWVz",
          "dBoWLmdvb2dsZS5wcm90b2J1Zi5FbXB0eRJNChJTYXZlV29ya2luZ0RheUlu",
          "Zm8SGi5TYXZlV29ya2luZ0RheUluZm9SZXF1ZXN0GhsuU2F2ZVdvcmtpbmdE",
          "YXlJbmZvUmVzcG9uc2USbAokU2V0TWFudWFsV29ya2luZ0RheUFzTm90UmVj",
          "YWxjdWxhdGVkEiwuU2V0TWFudWFsV29ya2luZ0RheUFzTm90UmVjYWxjdWxh",
          "dGVkUmVxdWVzdBoWLmdvb2dsZS5wcm90b2J1Zi5FbXB0eRJWChlTZXRXb3Jr",
          "aW5nRGF5c0FzQXV0b21hdGljEiEuU2V0V29ya2luZ0RheXNBc0F1dG9tYXRp",
          "Y1JlcXVlc3QaFi5nb29nbGUucHJvdG9idWYuRW1wdHkSUAoWU2V0V29ya2lu",
          "Z0RheXNBc01hbnVhbBIeLlNldFdvcmtpbmdEYXlzQXNNYW51YWxSZXF1ZXN0",
          "GhYuZ29vZ2xlLnByb3RvYnVmLkVtcHR5Qi2qAipUZW1wb3JhLkdycGMuU2Vy",
          "dmljZXMuQXR0ZW5kYW5jZS5UaW1lc2hlZXRiBnByb3RvMw=="));
    // FromGeneratedCode parses the decoded bytes and resolves them against the 13 dependency
    // descriptors, which must line up with the imports listed in those bytes; reading each
    // dependency's Descriptor also runs that file's own static initialization first. The outer
    // GeneratedClrTypeInfo has null nested enums and null extensions, and it holds one entry per
    // top-level message. These entries must follow the order of the messages in the descriptor,
    // because they are paired by position. In each entry, the string array names the C# properties
    // that match the message's fields in order; for example, ForceComputeDatesRequest lists
    // IdCompany through RecordComputationLog for its five fields. DailyTimesheetDataDto and
    // GetTimesheetDataResponse each carry a one-element nested array holding null, which marks one
    // nested message type that has no C# class of its own. Renaming a property or adding a message
    // without updating this table breaks descriptor construction at startup.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.ClockingReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.CurrentResultReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.TimesheetMonthlyTotalsReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.WorkingDayReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.WorkingDayAnomalyReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.WorkingDayExtendedDataReadReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.WorkingDayExtendedDataWriteReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.WorkingDayInfoReflection.Descriptor, global::Zenrinia.Grpc.Model.Jobs.JobListItemReflection.Descriptor, global::Zenrinia.Grpc.CustomTypes.CustomTypesReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.ApplyWorkingDayExtendedDataRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.ApplyWorkingDayExtendedDataRequest.Parser, new[]{ "Data" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.AssignTimetableToDaysRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.AssignTimetableToDaysRequest.Parser, new[]{ "IdEmployee", "IdTimetable", "Dates" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.ForceComputeDatesRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.ForceComputeDatesRequest.Parser, new[]{ "IdCompany", "IdEmployees", "Dates", "ForceRecompute", "RecordComputationLog" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.ForceComputeDatesResponse), global::Zenrinia.Grpc.Services.Attendance.Timesheet.ForceComputeDatesResponse.Parser, new[]{ "ComputationLog" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.CopyPasteClockingsRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.CopyPasteClockingsRequest.Parser, new[]{ "IdSourceEmployee", "IdTargetEmployee", "IdSourceWorkingDay", "IdTargetWorkingDays" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.CopyPasteResultsRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.CopyPasteResultsRequest.Parser, new[]{ "IdEmployee", "IdSourceWorkingDay", "IdTargetWorkingDays" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.ComputeDatesRangeRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.ComputeDatesRangeRequest.Parser, new[]{ "IdCompany", "IdEmployees", "DateStart", "DateEnd", "ForceRecompute" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.AuthorizeOvertimeRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.AuthorizeOvertimeRequest.Parser, new[]{ "IdCompany", "IdEmployee", "Dates", "MaxMinutes", "ForceMinutes", "Compute" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.DeleteManualResultRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.DeleteManualResultRequest.Parser, new[]{ "IdCompany", "IdCurrentResult" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.GetDailyTimesheetDataRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.GetDailyTimesheetDataRequest.Parser, new[]{ "IdCompaniesGroup", "IdCompany", "IdEmployees", "Date" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.DailyTimesheetDataDto), global::Zenrinia.Grpc.Services.Attendance.Timesheet.DailyTimesheetDataDto.Parser, new[]{ "DaysData", "JobsList", "Totals" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.GetDailyTimesheetDataResponse), global::Zenrinia.Grpc.Services.Attendance.Timesheet.GetDailyTimesheetDataResponse.Parser, new[]{ "Results" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.TimesheetDayDto), global::Zenrinia.Grpc.Services.Attendance.Timesheet.TimesheetDayDto.Parser, new[]{ "ValidClockings", "OtherClockings", "Date", "IdEmployee", "Results", "WorkingDayAnomalies", "WorkingDay", "WorkingDayInfo", "JobsList" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.GetTimesheetDataRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.GetTimesheetDataRequest.Parser, new[]{ "IdCompaniesGroup", "IdCompany", "IdEmployee", "FromDate", "ToDate" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.GetTimesheetDataResponse), global::Zenrinia.Grpc.Services.Attendance.Timesheet.GetTimesheetDataResponse.Parser, new[]{ "DaysData", "JobsList", "Totals" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.GetTimesheetTotalsRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.GetTimesheetTotalsRequest.Parser, new[]{ "IdEmployee", "Month", "Year" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.GetTimesheetTotalsResponse), global::Zenrinia.Grpc.Services.Attendance.Timesheet.GetTimesheetTotalsResponse.Parser, new[]{ "Totals" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.GetWorkingDayExtendedDataRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.GetWorkingDayExtendedDataRequest.Parser, new[]{ "IdWorkingDay", "IdEmployee", "DayDate" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.GetWorkingDayExtendedDataResponse), global::Zenrinia.Grpc.Services.Attendance.Timesheet.GetWorkingDayExtendedDataResponse.Parser, new[]{ "Data" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.RecalculateRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.RecalculateRequest.Parser, new[]{ "IdCompany", "IdEmployees" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.ReplaceBaseVoiceAndSetAsManualRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.ReplaceBaseVoiceAndSetAsManualRequest.Parser, new[]{ "IdEmployee", "Days", "IdBaseVoiceToReplace", "IdBaseVoiceToAssign", "DeleteResult" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.SaveManualResultRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.SaveManualResultRequest.Parser, new[]{ "IdCompany", "IdEmployees", "Dates", "CurrentResult" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.SaveWorkingDayInfoRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.SaveWorkingDayInfoRequest.Parser, new[]{ "WorkingDayInfo" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.SaveWorkingDayInfoResponse), global::Zenrinia.Grpc.Services.Attendance.Timesheet.SaveWorkingDayInfoResponse.Parser, new[]{ "WorkingDayInfo" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.SetManualWorkingDayAsNotRecalculatedRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.SetManualWorkingDayAsNotRecalculatedRequest.Parser, new[]{ "IdCompany", "IdEmployee", "IdWorkingDays" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.SetWorkingDaysAsAutomaticRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.SetWorkingDaysAsAutomaticRequest.Parser, new[]{ "IdCompany", "IdEmployee", "IdWorkingDays" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Timesheet.SetWorkingDaysAsManualRequest), global::Zenrinia.Grpc.Services.Attendance.Timesheet.SetWorkingDaysAsManualRequest.Parser, new[]{ "IdCompany", "IdEmployee", "IdWorkingDays", "Dates" }, null, null, null, null)
        }));
  }
  #endregion

}
#endregion Designer generated code
