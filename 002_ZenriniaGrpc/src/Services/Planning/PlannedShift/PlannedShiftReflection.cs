#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Services.Planning.PlannedShift {

  /// <summary>Holder for reflection information generated from Protos/Planning/planned_shift.proto</summary>
  public static partial class PlannedShiftReflection {
    #region Descriptor
    /// <summary>File descriptor for Protos/Planning/planned_shift.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the cached field as it is, with no locking and no lazy check. This is safe because
      // the type initializer has already completed before any caller can read it. If that
      // initializer threw, for example on malformed Base64 or an unresolvable dependency, each
      // access fails with TypeInitializationException instead of returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Written only in the static constructor, exactly once, and read only through the Descriptor
    /// property. It is never reassigned afterwards, so every caller in the process shares the same
    /// descriptor instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this type initializer at most once and serializes concurrent first
    /// accesses, so no explicit synchronization is needed. The steps must stay in order: the bytes
    /// are decoded first, and then the descriptor is built from them. Reading each dependency's
    /// Descriptor in the array below triggers that type's own initializer first, so the imported
    /// descriptors are complete before this file's descriptor is linked against them.
    /// </summary>
    static PlannedShiftReflection() {
      // string.Concat rebuilds one Base64 string from the split literals, and
      // Convert.FromBase64String turns it into the serialized descriptor bytes. The pieces are
      // only meaningful together, so editing, reordering or dropping any chunk corrupts the bytes.
      // An invalid Base64 string makes this call throw FormatException, which then surfaces as a
      // failed type initialization. An intact but wrong payload would fail later, inside
      // FromGeneratedCode.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiNQcm90b3MvUGxhbm5pbmcvcGxhbm5lZF9zaGlmdC5wcm90bxobZ29vZ2xl",
            "L3Byb3RvYnVmL2VtcHR5LnByb3RvGh5nb29nbGUvcHJvdG9idWYvd3JhcHBl",
            "cnMucHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90aW1lc3RhbXAucHJvdG8aK1By",
            "b3Rvcy9BdHRlbmRhbmNlL01vZGVsL2Fic2VuY2VfcHJvb2YucHJvdG8aIVBy",
            "b3Rvcy9QbGFubmluZy9Nb2RlbC9lbnVtcy5wcm90bxopUHJvdG9zL1BsYW5u",
            "aW5nL01vZGVsL3BsYW5uZWRfc2hpZnQucHJvdG8aIVByb3Rvcy9TdXBwb3J0",
            "L2N1c3RvbV90eXBlcy5wcm90bxohUHJvdG9zL1N1cHBvcnQvZGF0ZXNfcGVy",
            "aW9kLnByb3RvItYBCiVBc3NpZ25QbGFubmVkU2hpZnRzVG9FbXBsb3llZXNS",
            "ZXF1ZXN0EmoKGmlkRW1wbG95ZWVCeUlkUGxhbm5lZFNoaWZ0GAEgAygLMkYu",
            "QXNzaWduUGxhbm5lZFNoaWZ0c1RvRW1wbG95ZWVzUmVxdWVzdC5JZEVtcGxv",
            "eWVlQnlJZFBsYW5uZWRTaGlmdEVudHJ5GkEKH0lkRW1wbG95ZWVCeUlkUGxh",
            "bm5lZFNoaWZ0RW50cnkSCwoDa2V5GAEgASgDEg0KBXZhbHVlGAIgASgDOgI4",
            "ASIzChlEZWxldGVQbGFubmVkU2hpZnRSZXF1ZXN0EhYKDmlkUGxhbm5lZFNo",
            "aWZ0GAEgASgDIskBChpEZWxldGVQbGFubmVkU2hpZnRzUmVxdWVzdBIWCg5p",
            "ZFBsYW5uaW5nVW5pdBgBIAEoAxI5ChRpZFBsYW5uaW5nU2ltdWxhdGlvbhgC",
            "IAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQ2NFZhbHVlEiwKCGZyb21EYXRl",
            "GAMgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIqCgZ0b0RhdGUY",
            "BCABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wIpoCChxFeHBvcnRQ",
            "bGFubmluZ1RvRXhjZWxSZXF1ZXN0EhEKCWlkQ29tcGFueRgBIAEoAxI5ChRp",
            "ZFBsYW5uaW5nU2ltdWxhdGlvbhgCIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5J",
            "bnQ2NFZhbHVlEiwKCGZyb21EYXRlGAMgASgLMhouZ29vZ2xlLnByb3RvYnVm",
            "LlRpbWVzdGFtcBIqCgZ0b0RhdGUYBCABKAsyGi5nb29nbGUucHJvdG9idWYu",
            "VGltZXN0YW1wEhcKD2lkUGxhbm5pbmdVbml0cxgFIAMoAxIcChRleHBvcnRF",
            "eHRlcm5hbFNoaWZ0cxgGIAEoCBIbChNjcmVhdGVBc1Byb2Nlc3NUYXNrGAcg",
            "ASgIIi8KHUV4cG9ydFBsYW5uaW5nVG9FeGNlbFJlc3BvbnNlEg4KBnRpY2tl",
            "dBgBIAEoCSKhAgolRXhwb3J0UGxhbm5pbmdUaW1lRGlzdHJpYnV0aW9uUmVx",
            "dWVzdBIRCglpZENvbXBhbnkYASABKAMSEAoIZmlsZU5hbWUYAiABKAkSLAoI",
            "ZnJvbURhdGUYAyABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEioK",
            "BnRvRGF0ZRgEIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASEwoL",
            "aWRFbXBsb3llZXMYBSADKAMSRwoScHJvcG9ydGlvbkNyaXRlcmlhGAYgASgO",
            "MisuUGxhbm5lZFRpbWVGb3JBdHRlbmRhbmNlUHJvcG9ydGlvbkNyaXRlcmlh",
            "EhsKE2NyZWF0ZUFzUHJvY2Vzc1Rhc2sYByABKAgiOAomRXhwb3J0UGxhbm5p",
            "bmdUaW1lRGlzdHJpYnV0aW9uUmVzcG9uc2USDgoGdGlja2V0GAEgASgJIpgC",
            "Ch9HZW5lcmF0ZVJlYWxUaW1lUGxhbm5pbmdSZXF1ZXN0EhEKCWlkQ29tcGFu",
            "eRgBIAEoAxIWCg5pZFBsYW5uaW5nVW5pdBgCIAEoAxI5ChRpZFBsYW5uaW5n",
            "U2ltdWxhdGlvbhgDIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQ2NFZhbHVl",
            "EiwKCGZyb21EYXRlGAQgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFt",
            "cBIqCgZ0b0RhdGUYBSABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1w",
            "Eh8KF2lkUGxhbm5pbmdDb25maWd1cmF0aW9uGAYgASgDEhQKDGlkU2hpZnRN",
            "b2RlbBgHIAEoAyI8CiBHZW5lcmF0ZVJlYWxUaW1lUGxhbm5pbmdSZXNwb25z",
            "ZRIYChBpZFByb2Nlc3NpbmdUYXNrGAEgASgDIoYCCiJHZW5lcmF0ZVBsYW5u",
            "aW5nUHJvY2Vzc1Rhc2tSZXF1ZXN0EhEKCWlkQ29tcGFueRgBIAEoAxIXCg9p",
            "ZFBsYW5uaW5nVW5pdHMYAiADKAMSOQoUaWRQbGFubmluZ1NpbXVsYXRpb24Y",
            "AyABKAsyGy5nb29nbGUucHJvdG9idWYuSW50NjRWYWx1ZRIsCghmcm9tRGF0",
            "ZRgEIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASKgoGdG9EYXRl",
            "GAUgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIfChdpZFBsYW5u",
            "aW5nQ29uZmlndXJhdGlvbhgGIAEoAyLzAQojR2V0QW5vbWFsb3VzU2hpZnRz",
            "UmVwYWlyRGF0YVJlcXVlc3QSFgoOaWRQbGFubmluZ1VuaXQYASABKAMSOQoU",
            "aWRQbGFubmluZ1NpbXVsYXRpb24YAiABKAsyGy5nb29nbGUucHJvdG9idWYu",
            "SW50NjRWYWx1ZRIsCghmcm9tRGF0ZRgDIAEoCzIaLmdvb2dsZS5wcm90b2J1",
            "Zi5UaW1lc3RhbXASKgoGdG9EYXRlGAQgASgLMhouZ29vZ2xlLnByb3RvYnVm",
            "LlRpbWVzdGFtcBIfChdpZFBsYW5uaW5nQ29uZmlndXJhdGlvbhgFIAEoAyLB",
            "BQokR2V0QW5vbWFsb3VzU2hpZnRzUmVwYWlyRGF0YVJlc3BvbnNlEiUKBXdl",
            "ZWtzGAEgAygLMhYuc2hhcmVkLkRhdGVzUGVyaW9kRHRvEiMKCWFub21hbGll",
            "cxgCIAMoCzIQLlBsYW5uZWRTaGlmdER0bxIZChFpZFNvcnRlZEVtcGxveWVl",
            "cxgDIAMoAxJfChVpZEVtcGxveWVlc0ZvckFub21hbHkYBCADKAsyQC5HZXRB",
            "bm9tYWxvdXNTaGlmdHNSZXBhaXJEYXRhUmVzcG9uc2UuSWRFbXBsb3llZXNG",
            "b3JBbm9tYWx5RW50cnkSZwoZcGxhbm5lZFdlZWtIb3Vyc0FzTWludXRlcxgF",
            "IAMoCzJELkdldEFub21hbG91c1NoaWZ0c1JlcGFpckRhdGFSZXNwb25zZS5Q",
            "bGFubmVkV2Vla0hvdXJzQXNNaW51dGVzRW50cnkScQoeZGlzdGFuY2VNZXRl",
            "cnNCeUlkUGxhbm5pbmdVbml0GAYgAygLMkkuR2V0QW5vbWFsb3VzU2hpZnRz",
            "UmVwYWlyRGF0YVJlc3BvbnNlLkRpc3RhbmNlTWV0ZXJzQnlJZFBsYW5uaW5n",
            "VW5pdEVudHJ5GlQKGklkRW1wbG95ZWVzRm9yQW5vbWFseUVudHJ5EgsKA2tl",
            "eRgBIAEoAxIlCgV2YWx1ZRgCIAEoCzIWLmN1c3RvbVR5cGVzLkludDY0TGlz",
            "dDoCOAEaWAoeUGxhbm5lZFdlZWtIb3Vyc0FzTWludXRlc0VudHJ5EgsKA2tl",
            "eRgBIAEoAxIlCgV2YWx1ZRgCIAEoCzIWLmN1c3RvbVR5cGVzLkludDMyTGlz",
            "dDoCOAEaRQojRGlzdGFuY2VNZXRlcnNCeUlkUGxhbm5pbmdVbml0RW50cnkS",
            "CwoDa2V5GAEgASgDEg0KBXZhbHVlGAIgASgFOgI4ASKEAgobR2V0UGxhbm5l",
            "ZFNoaWZ0c0RhdGFSZXF1ZXN0EhEKCWlkQ29tcGFueRgBIAEoAxIWCg5pZFBs",
            "YW5uaW5nVW5pdBgCIAEoAxI5ChRpZFBsYW5uaW5nU2ltdWxhdGlvbhgDIAEo",
            "CzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQ2NFZhbHVlEiwKCGZyb21EYXRlGAQg",
            "ASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIqCgZ0b0RhdGUYBSAB",
            "KAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEiUKHWlkQWRkaXRpb25h",
            "bEV4dGVybmFsRW1wbG95ZWVzGAYgAygDIpMBChxHZXRQbGFubmVkU2hpZnRz",
            "RGF0YVJlc3BvbnNlEiAKBnNoaWZ0cxgBIAMoCzIQLlBsYW5uZWRTaGlmdER0",
            "bxIoCg5leHRlcm5hbFNoaWZ0cxgCIAMoCzIQLlBsYW5uZWRTaGlmdER0bxIn",
            "Cg1hYnNlbmNlUHJvb2ZzGAMgAygLMhAuQWJzZW5jZVByb29mRHRvIkEKF1Nh",
            "dmVQbGFubmVkU2hpZnRSZXF1ZXN0EiYKDHBsYW5uZWRTaGlmdBgBIAEoCzIQ",
            "LlBsYW5uZWRTaGlmdER0byJCChhTYXZlUGxhbm5lZFNoaWZ0UmVzcG9uc2US",
            "JgoMcGxhbm5lZFNoaWZ0GAIgASgLMhAuUGxhbm5lZFNoaWZ0RHRvIu8BCh5T",
            "YXZlUGVyaW9kUGxhbm5lZFNoaWZ0c1JlcXVlc3QSOQoUaWRQbGFubmluZ1Np",
            "bXVsYXRpb24YASABKAsyGy5nb29nbGUucHJvdG9idWYuSW50NjRWYWx1ZRIW",
            "Cg5pZFBsYW5uaW5nVW5pdBgCIAEoAxIsCghmcm9tRGF0ZRgDIAEoCzIaLmdv",
            "b2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASKgoGdG9EYXRlGAQgASgLMhouZ29v",
            "Z2xlLnByb3RvYnVmLlRpbWVzdGFtcBIgCgZzaGlmdHMYBSADKAsyEC5QbGFu",
            "bmVkU2hpZnREdG8y+AcKF1BsYW5uZWRTaGlmdEdycGNTZXJ2aWNlEmAKHkFz",
            "c2lnblBsYW5uZWRTaGlmdHNUb0VtcGxveWVlcxImLkFzc2lnblBsYW5uZWRT",
            "aGlmdHNUb0VtcGxveWVlc1JlcXVlc3QaFi5nb29nbGUucHJvdG9idWYuRW1w",
            "dHkSSAoSRGVsZXRlUGxhbm5lZFNoaWZ0EhouRGVsZXRlUGxhbm5lZFNoaWZ0",
            "UmVxdWVzdBoWLmdvb2dsZS5wcm90b2J1Zi5FbXB0eRJKChNEZWxldGVQbGFu",
            "bmVkU2hpZnRzEhsuRGVsZXRlUGxhbm5lZFNoaWZ0c1JlcXVlc3QaFi5nb29n",
            "bGUucHJvdG9idWYuRW1wdHkSVgoVRXhwb3J0UGxhbm5pbmdUb0V4Y2VsEh0u",
            "RXhwb3J0UGxhbm5pbmdUb0V4Y2VsUmVxdWVzdBoeLkV4cG9ydFBsYW5uaW5n",
            "VG9FeGNlbFJlc3BvbnNlEnEKHkV4cG9ydFBsYW5uaW5nVGltZURpc3RyaWJ1",
            "dGlvbhImLkV4cG9ydFBsYW5uaW5nVGltZURpc3RyaWJ1dGlvblJlcXVlc3Qa",
            "Jy5FeHBvcnRQbGFubmluZ1RpbWVEaXN0cmlidXRpb25SZXNwb25zZRJfChhH",
            "ZW5lcmF0ZVJlYWxUaW1lUGxhbm5pbmcSIC5HZW5lcmF0ZVJlYWxUaW1lUGxh",
            "bm5pbmdSZXF1ZXN0GiEuR2VuZXJhdGVSZWFsVGltZVBsYW5uaW5nUmVzcG9u",
            "c2USWgobR2VuZXJhdGVQbGFubmluZ1Byb2Nlc3NUYXNrEiMuR2VuZXJhdGVQ",
            "bGFubmluZ1Byb2Nlc3NUYXNrUmVxdWVzdBoWLmdvb2dsZS5wcm90b2J1Zi5F",
            "bXB0eRJrChxHZXRBbm9tYWxvdXNTaGlmdHNSZXBhaXJEYXRhEiQuR2V0QW5v",
            "bWFsb3VzU2hpZnRzUmVwYWlyRGF0YVJlcXVlc3QaJS5HZXRBbm9tYWxvdXNT",
            "aGlmdHNSZXBhaXJEYXRhUmVzcG9uc2USUwoUR2V0UGxhbm5lZFNoaWZ0c0Rh",
            "dGESHC5HZXRQbGFubmVkU2hpZnRzRGF0YVJlcXVlc3QaHS5HZXRQbGFubmVk",
            "U2hpZnRzRGF0YVJlc3BvbnNlEkcKEFNhdmVQbGFubmVkU2hpZnQSGC5TYXZl",
            "UGxhbm5lZFNoaWZ0UmVxdWVzdBoZLlNhdmVQbGFubmVkU2hpZnRSZXNwb25z",
            "ZRJSChdTYXZlUGVyaW9kUGxhbm5lZFNoaWZ0cxIfLlNhdmVQZXJpb2RQbGFu",
            "bmVkU2hpZnRzUmVxdWVzdBoWLmdvb2dsZS5wcm90b2J1Zi5FbXB0eUIuqgIr",
            "VGVtcG9yYS5HcnBjLlNlcnZpY2VzLlBsYW5uaW5nLlBsYW5uZWRTaGlmdGIG",
            "cHJvdG8z"));
      // FromGeneratedCode parses the bytes, resolves their imports against the dependency array,
      // and attaches CLR metadata taken from the GeneratedClrTypeInfo tree. The outer info passes
      // null for both enums and extensions, so no top-level enums or extensions are registered for
      // this file. Entries in the inner array are matched to the file's messages by position, and
      // each property-name array is matched to that message's fields by position. As a result,
      // reordering entries or names misbinds fields rather than failing cleanly. Null oneof, enum
      // and extension arguments mean none of these messages registers any of them. A null inside a
      // nested array means that nested message has no CLR class of its own, as protobuf C# does
      // for synthetic map-entry types. For example, GetAnomalousShiftsRepairDataResponse lists six
      // property names and three null nested types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.AbsenceProofReflection.Descriptor, global::Zenrinia.Grpc.Model.Planning.EnumsReflection.Descriptor, global::Zenrinia.Grpc.Model.Planning.PlannedShiftReflection.Descriptor, global::Zenrinia.Grpc.CustomTypes.CustomTypesReflection.Descriptor, global::Zenrinia.Grpc.Shared.DatesPeriodReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Planning.PlannedShift.AssignPlannedShiftsToEmployeesRequest), global::Zenrinia.Grpc.Services.Planning.PlannedShift.AssignPlannedShiftsToEmployeesRequest.Parser, new[]{ "IdEmployeeByIdPlannedShift" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Planning.PlannedShift.DeletePlannedShiftRequest), global::Zenrinia.Grpc.Services.Planning.PlannedShift.DeletePlannedShiftRequest.Parser, new[]{ "IdPlannedShift" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Planning.PlannedShift.DeletePlannedShiftsRequest), global::Zenrinia.Grpc.Services.Planning.PlannedShift.DeletePlannedShiftsRequest.Parser, new[]{ "IdPlanningUnit", "IdPlanningSimulation", "FromDate", "ToDate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Planning.PlannedShift.ExportPlanningToExcelRequest), global::Zenrinia.Grpc.Services.Planning.PlannedShift.ExportPlanningToExcelRequest.Parser, new[]{ "IdCompany", "IdPlanningSimulation", "FromDate", "ToDate", "IdPlanningUnits", "ExportExternalShifts", "CreateAsProcessTask" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Planning.PlannedShift.ExportPlanningToExcelResponse), global::Zenrinia.Grpc.Services.Planning.PlannedShift.ExportPlanningToExcelResponse.Parser, new[]{ "Ticket" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Planning.PlannedShift.ExportPlanningTimeDistributionRequest), global::Zenrinia.Grpc.Services.Planning.PlannedShift.ExportPlanningTimeDistributionRequest.Parser, new[]{ "IdCompany", "FileName", "FromDate", "ToDate", "IdEmployees", "ProportionCriteria", "CreateAsProcessTask" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Planning.PlannedShift.ExportPlanningTimeDistributionResponse), global::Zenrinia.Grpc.Services.Planning.PlannedShift.ExportPlanningTimeDistributionResponse.Parser, new[]{ "Ticket" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Planning.PlannedShift.GenerateRealTimePlanningRequest), global::Zenrinia.Grpc.Services.Planning.PlannedShift.GenerateRealTimePlanningRequest.Parser, new[]{ "IdCompany", "IdPlanningUnit", "IdPlanningSimulation", "FromDate", "ToDate", "IdPlanningConfiguration", "IdShiftModel" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Planning.PlannedShift.GenerateRealTimePlanningResponse), global::Zenrinia.Grpc.Services.Planning.PlannedShift.GenerateRealTimePlanningResponse.Parser, new[]{ "IdProcessingTask" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Planning.PlannedShift.GeneratePlanningProcessTaskRequest), global::Zenrinia.Grpc.Services.Planning.PlannedShift.GeneratePlanningProcessTaskRequest.Parser, new[]{ "IdCompany", "IdPlanningUnits", "IdPlanningSimulation", "FromDate", "ToDate", "IdPlanningConfiguration" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Planning.PlannedShift.GetAnomalousShiftsRepairDataRequest), global::Zenrinia.Grpc.Services.Planning.PlannedShift.GetAnomalousShiftsRepairDataRequest.Parser, new[]{ "IdPlanningUnit", "IdPlanningSimulation", "FromDate", "ToDate", "IdPlanningConfiguration" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Planning.PlannedShift.GetAnomalousShiftsRepairDataResponse), global::Zenrinia.Grpc.Services.Planning.PlannedShift.GetAnomalousShiftsRepairDataResponse.Parser, new[]{ "Weeks", "Anomalies", "IdSortedEmployees", "IdEmployeesForAnomaly", "PlannedWeekHoursAsMinutes", "DistanceMetersByIdPlanningUnit" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Planning.PlannedShift.GetPlannedShiftsDataRequest), global::Zenrinia.Grpc.Services.Planning.PlannedShift.GetPlannedShiftsDataRequest.Parser, new[]{ "IdCompany", "IdPlanningUnit", "IdPlanningSimulation", "FromDate", "ToDate", "IdAdditionalExternalEmployees" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Planning.PlannedShift.GetPlannedShiftsDataResponse), global::Zenrinia.Grpc.Services.Planning.PlannedShift.GetPlannedShiftsDataResponse.Parser, new[]{ "Shifts", "ExternalShifts", "AbsenceProofs" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Planning.PlannedShift.SavePlannedShiftRequest), global::Zenrinia.Grpc.Services.Planning.PlannedShift.SavePlannedShiftRequest.Parser, new[]{ "PlannedShift" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Planning.PlannedShift.SavePlannedShiftResponse), global::Zenrinia.Grpc.Services.Planning.PlannedShift.SavePlannedShiftResponse.Parser, new[]{ "PlannedShift" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Planning.PlannedShift.SavePeriodPlannedShiftsRequest), global::Zenrinia.Grpc.Services.Planning.PlannedShift.SavePeriodPlannedShiftsRequest.Parser, new[]{ "IdPlanningSimulation", "IdPlanningUnit", "FromDate", "ToDate", "Shifts" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
