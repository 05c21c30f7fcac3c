/*
 * Protobuf message classes for a planned-band-shift gRPC service: requests and responses for
 * assigning, deleting, generating, fetching, saving and exporting planned band shifts, plus a
 * repair-data response built from lists and maps keyed by long ids. PlannedBandShiftReflection
 * builds one FileDescriptor from embedded bytes in its static constructor. Each message's static
 * Descriptor property indexes into that descriptor's MessageTypes by position, so the first read
 * of any of them triggers the one-time build. Each message pairs a shared MessageParser with plain
 * properties: scalar and message fields have get and set, while repeated and map fields expose
 * get-only collections that callers fill in place.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift {

#region Descriptor
public static partial class PlannedBandShiftReflection {

  /// <summary>
  /// Assigned once, by the static constructor below, and never reassigned in this class. The
  /// runtime runs that constructor before the Descriptor getter's first read, so the getter never
  /// sees it unassigned.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// All 17 message classes in this namespace share this one instance, because each of their
  /// Descriptor properties reads MessageTypes from it by index.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }

  /// <summary>
  /// Runs once per process, on first use of this class. It decodes the Base64 text into serialized
  /// descriptor bytes and passes them, with the dependency descriptors and a CLR type table, to
  /// FileDescriptor.FromGeneratedCode. If decoding or parsing throws here, the runtime wraps the
  /// error in TypeInitializationException, and every later use of this class fails the same way.
  /// </summary>
  static PlannedBandShiftReflection() {
    // The text is split into chunks and joined with string.Concat only to keep source lines short.
    // The chunks must stay unchanged and in order, because any edit alters the decoded bytes that
    // the descriptor parse depends on.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CjZQcm90b3MvUGxhbm5pbmdXaXRoQmFuZFNoaWZ0cy9wbGFubmVkX2JhbmRf",
          "c2hpZnQucHJvdG8aG2dvb2dsZS9wcm90b2J1Zi9lbXB0eS5wcm90bxofZ29v",
          "Z2xlL3Byb3RvYnVmL3RpbWVzdGFtcC5wcm90bxoeZ29vZ2xlL3Byb3RvYnVm",
          "L3dyYXBwZXJzLnByb3RvGitQcm90b3MvQXR0ZW5kYW5jZS9Nb2RlbC9hYnNl",
          "bmNlX3Byb29mLnByb3RvGjxQcm90b3MvUGxhbm5pbmdXaXRoQmFuZFNoaWZ0",
          "cy9Nb2RlbC9wbGFubmVkX2JhbmRfc2hpZnQucHJvdG8aIVByb3Rvcy9TdXBw",
          "b3J0L2N1c3RvbV90eXBlcy5wcm90bxohUHJvdG9zL1N1cHBvcnQvZGF0ZXNf",
          "cGVyaW9kLnByb3RvIugBCilBc3NpZ25QbGFubmVkQmFuZFNoaWZ0c1RvRW1w",
          "bG95ZWVzUmVxdWVzdBIRCglpZENvbXBhbnkYASABKAMSaAoXaWRCYW5kU2hp",
          "ZnRUb0lkRW1wbG95ZWUYAiADKAsyRy5Bc3NpZ25QbGFubmVkQmFuZFNoaWZ0",
          "c1RvRW1wbG95ZWVzUmVxdWVzdC5JZEJhbmRTaGlmdFRvSWRFbXBsb3llZUVu",
          "dHJ5Gj4KHElkQmFuZFNoaWZ0VG9JZEVtcGxveWVlRW50cnkSCwoDa2V5GAEg",
          "ASgDEg0KBXZhbHVlGAIgASgDOgI4ASI7Ch1EZWxldGVQbGFubmVkQmFuZFNo",
          "aWZ0UmVxdWVzdBIaChJpZFBsYW5uZWRCYW5kU2hpZnQYASABKAMizQEKHkRl",
          "bGV0ZVBsYW5uZWRCYW5kU2hpZnRzUmVxdWVzdBIWCg5pZFBsYW5uaW5nVW5p",
          "dBgBIAEoAxI5ChRpZFBsYW5uaW5nU2ltdWxhdGlvbhgCIAEoCzIbLmdvb2ds",
          "ZS5wcm90b2J1Zi5JbnQ2NFZhbHVlEiwKCGZyb21EYXRlGAMgASgLMhouZ29v",
          "Z2xlLnByb3RvYnVmLlRpbWVzdGFtcBIqCgZ0b0RhdGUYBCABKAsyGi5nb29n",
          "bGUucHJvdG9idWYuVGltZXN0YW1wIt8BChxFeHBvcnRQbGFubmluZ1RvRXhj",
          "ZWxSZXF1ZXN0EhEKCWlkQ29tcGFueRgBIAEoAxI5ChRpZFBsYW5uaW5nU2lt",
          "dWxhdGlvbhgCIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQ2NFZhbHVlEiwK",
          "CGZyb21EYXRlGAMgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIq",
          "CgZ0b0RhdGUYBCABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEhcK",
          "D2lkUGxhbm5pbmdVbml0cxgFIAMoAyIvCh1FeHBvcnRQbGFubmluZ1RvRXhj",
          "ZWxSZXNwb25zZRIOCgZ0aWNrZXQYASABKAkioAIKIEdlbmVyYXRlUGxhbm5l",
          "ZEJhbmRTaGlmdHNSZXF1ZXN0EhEKCWlkQ29tcGFueRgBIAEoAxIWCg5pZFBs",
          "YW5uaW5nVW5pdBgCIAEoAxI5ChRpZFBsYW5uaW5nU2ltdWxhdGlvbhgDIAEo",
          "CzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQ2NFZhbHVlEiwKCGZyb21EYXRlGAQg",
          "ASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIqCgZ0b0RhdGUYBSAB",
          "KAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEh8KF2lkUGxhbm5pbmdD",
          "b25maWd1cmF0aW9uGAYgASgDEhsKE2lkU2hpZnRNb2RlbFByb2ZpbGUYByAB",
          "KAMijwIKIkdldEFub21hbG91c1NoaWZ0UmVwYWlyRGF0YVJlcXVlc3QSFgoO",
          "aWRQbGFubmluZ1VuaXQYASABKAMSHwoXaWRQbGFubmluZ0NvbmZpZ3VyYXRp",
          "b24YAiABKAMSOQoUaWRQbGFubmluZ1NpbXVsYXRpb24YAyABKAsyGy5nb29n",
          "bGUucHJvdG9idWYuSW50NjRWYWx1ZRIsCghmcm9tRGF0ZRgEIAEoCzIaLmdv",
          "b2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASKgoGdG9EYXRlGAUgASgLMhouZ29v",
          "Z2xlLnByb3RvYnVmLlRpbWVzdGFtcBIbChNpbmNsdWRlQWxsRW1wbG95ZWVz",
          "GAYgASgIIkAKFUVtcGxveWVlV2l0aFNoaWZ0QmFuZBISCgppZEVtcGxveWVl",
          "GAEgASgDEhMKC2lkU2hpZnRCYW5kGAIgASgDIkYKE0VtcGxveWVlc1NoaWZ0",
          "QmFuZHMSLwoPRW1wbG95ZWVzU2hpZnRzGAEgAygLMhYuRW1wbG95ZWVXaXRo",
          "U2hpZnRCYW5kIp4KCiNHZXRBbm9tYWxvdXNTaGlmdFJlcGFpckRhdGFSZXNw",
          "b25zZRIlCgV3ZWVrcxgBIAMoCzIWLnNoYXJlZC5EYXRlc1BlcmlvZER0bxIn",
          "Cglhbm9tYWxpZXMYAiADKAsyFC5QbGFubmVkQmFuZFNoaWZ0RHRvEhkKEWlk",
          "RW1wbG95ZWVzU29ydGVkGAMgAygDEl4KFWlkRW1wbG95ZWVzRm9yQW5vbWFs",
          "eRgEIAMoCzI/LkdldEFub21hbG91c1NoaWZ0UmVwYWlyRGF0YVJlc3BvbnNl",
          "LklkRW1wbG95ZWVzRm9yQW5vbWFseUVudHJ5EmYKGXBsYW5uZWRXZWVrSG91",
          "cnNBc01pbnV0ZXMYBSADKAsyQy5HZXRBbm9tYWxvdXNTaGlmdFJlcGFpckRh",
          "dGFSZXNwb25zZS5QbGFubmVkV2Vla0hvdXJzQXNNaW51dGVzRW50cnkSfAok",
          "dGltZURpZmZlcmVuY2VPblJlcXVpcmVkQnlJZEVtcGxveWVlGAYgAygLMk4u",
          "R2V0QW5vbWFsb3VzU2hpZnRSZXBhaXJEYXRhUmVzcG9uc2UuVGltZURpZmZl",
          "cmVuY2VPblJlcXVpcmVkQnlJZEVtcGxveWVlRW50cnkScAoeZGlzdGFuY2VN",
          "ZXRlcnNCeUlkUGxhbm5pbmdVbml0GAcgAygLMkguR2V0QW5vbWFsb3VzU2hp",
          "ZnRSZXBhaXJEYXRhUmVzcG9uc2UuRGlzdGFuY2VNZXRlcnNCeUlkUGxhbm5p",
          "bmdVbml0RW50cnkSHQoVaWRDb21wYXRpYmxlRW1wbG95ZWVzGAggAygDEnAK",
          "HnByZXZpb3VzRGF5c1BsYW5uZWRJZEVtcGxveWVlcxgJIAMoCzJILkdldEFu",
          "b21hbG91c1NoaWZ0UmVwYWlyRGF0YVJlc3BvbnNlLlByZXZpb3VzRGF5c1Bs",
          "YW5uZWRJZEVtcGxveWVlc0VudHJ5EmIKF21vbnRoQ29udHJhY3R1YWxNaW51",
          "dGVzGAogAygLMkEuR2V0QW5vbWFsb3VzU2hpZnRSZXBhaXJEYXRhUmVzcG9u",
          "c2UuTW9udGhDb250cmFjdHVhbE1pbnV0ZXNFbnRyeRpUChpJZEVtcGxveWVl",
          "c0ZvckFub21hbHlFbnRyeRILCgNrZXkYASABKAMSJQoFdmFsdWUYAiABKAsy",
          "Fi5jdXN0b21UeXBlcy5JbnQ2NExpc3Q6AjgBGlgKHlBsYW5uZWRXZWVrSG91",
          "cnNBc01pbnV0ZXNFbnRyeRILCgNrZXkYASABKAMSJQoFdmFsdWUYAiABKAsy",
          "Fi5jdXN0b21UeXBlcy5JbnQzMkxpc3Q6AjgBGksKKVRpbWVEaWZmZXJlbmNl",
          "T25SZXF1aXJlZEJ5SWRFbXBsb3llZUVudHJ5EgsKA2tleRgBIAEoAxINCgV2",
          "YWx1ZRgCIAEoBToCOAEaRQojRGlzdGFuY2VNZXRlcnNCeUlkUGxhbm5pbmdV",
          "bml0RW50cnkSCwoDa2V5GAEgASgDEg0KBXZhbHVlGAIgASgFOgI4ARpbCiNQ",
          "cmV2aW91c0RheXNQbGFubmVkSWRFbXBsb3llZXNFbnRyeRILCgNrZXkYASAB",
          "KAkSIwoFdmFsdWUYAiABKAsyFC5FbXBsb3llZXNTaGlmdEJhbmRzOgI4ARo+",
          "ChxNb250aENvbnRyYWN0dWFsTWludXRlc0VudHJ5EgsKA2tleRgBIAEoAxIN",
          "CgV2YWx1ZRgCIAEoBToCOAEi+QEKI0dldEVtcGxveWVlUGxhbm5lZEJhbmRT",
          "aGlmdHNSZXF1ZXN0EhEKCWlkQ29tcGFueRgBIAEoAxISCgppZEVtcGxveWVl",
          "GAIgASgDEhYKDmlkUGxhbm5pbmdVbml0GAMgASgDEjkKFGlkUGxhbm5pbmdT",
          "aW11bGF0aW9uGAQgASgLMhsuZ29vZ2xlLnByb3RvYnVmLkludDY0VmFsdWUS",
          "LAoIZnJvbURhdGUYBSABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1w",
          "EioKBnRvRGF0ZRgGIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXAi",
          "uQEKJEdldEVtcGxveWVlUGxhbm5lZEJhbmRTaGlmdHNSZXNwb25zZRIvChFw",
          "bGFubmVkQmFuZFNoaWZ0cxgBIAMoCzIULlBsYW5uZWRCYW5kU2hpZnREdG8S",
          "NwoZcGxhbm5lZEV4dGVybmFsQmFuZFNoaWZ0cxgCIAMoCzIULlBsYW5uZWRC",
          "YW5kU2hpZnREdG8SJwoNYWJzZW5jZVByb29mcxgDIAMoCzIQLkFic2VuY2VQ",
          "cm9vZkR0byLdAQobR2V0UGxhbm5lZEJhbmRTaGlmdHNSZXF1ZXN0EhEKCWlk",
          "Q29tcGFueRgBIAEoAxIWCg5pZFBsYW5uaW5nVW5pdBgCIAEoAxI5ChRpZFBs",
          "YW5uaW5nU2ltdWxhdGlvbhgDIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQ2",
          "NFZhbHVlEiwKCGZyb21EYXRlGAQgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRp",
          "bWVzdGFtcBIqCgZ0b0RhdGUYBSABKAsyGi5nb29nbGUucHJvdG9idWYuVGlt",
          "ZXN0YW1wIrEBChxHZXRQbGFubmVkQmFuZFNoaWZ0c1Jlc3BvbnNlEi8KEXBs",
          "YW5uZWRCYW5kU2hpZnRzGAEgAygLMhQuUGxhbm5lZEJhbmRTaGlmdER0bxI3",
          "ChlwbGFubmVkRXh0ZXJuYWxCYW5kU2hpZnRzGAIgAygLMhQuUGxhbm5lZEJh",
          "bmRTaGlmdER0bxInCg1hYnNlbmNlUHJvb2ZzGAMgAygLMhAuQWJzZW5jZVBy",
          "b29mRHRvIk0KG1NhdmVQbGFubmVkQmFuZFNoaWZ0UmVxdWVzdBIuChBwbGFu",
          "bmVkQmFuZFNoaWZ0GAEgASgLMhQuUGxhbm5lZEJhbmRTaGlmdER0byJOChxT",
          "YXZlUGxhbm5lZEJhbmRTaGlmdFJlc3BvbnNlEi4KEHBsYW5uZWRCYW5kU2hp",
          "ZnQYASABKAsyFC5QbGFubmVkQmFuZFNoaWZ0RHRvIoUCCiVTYXZlUGxhbm5l",
          "ZEJhbmRTaGlmdHNGb3JQZXJpb2RSZXF1ZXN0EhYKDmlkUGxhbm5pbmdVbml0",
          "GAEgASgDEjkKFGlkUGxhbm5pbmdTaW11bGF0aW9uGAIgASgLMhsuZ29vZ2xl",
          "LnByb3RvYnVmLkludDY0VmFsdWUSLAoIZnJvbURhdGUYAyABKAsyGi5nb29n",
          "bGUucHJvdG9idWYuVGltZXN0YW1wEioKBnRvRGF0ZRgEIAEoCzIaLmdvb2ds",
          "ZS5wcm90b2J1Zi5UaW1lc3RhbXASLwoRcGxhbm5lZEJhbmRTaGlmdHMYBSAD",
          "KAsyFC5QbGFubmVkQmFuZFNoaWZ0RHRvMsAHChtQbGFubmVkQmFuZFNoaWZ0",
          "R3JwY1NlcnZpY2USaAoiQXNzaWduUGxhbm5lZEJhbmRTaGlmdHNUb0VtcGxv",
          "eWVlcxIqLkFzc2lnblBsYW5uZWRCYW5kU2hpZnRzVG9FbXBsb3llZXNSZXF1",
          "ZXN0GhYuZ29vZ2xlLnByb3RvYnVmLkVtcHR5ElAKFkRlbGV0ZVBsYW5uZWRC",
          "YW5kU2hpZnQSHi5EZWxldGVQbGFubmVkQmFuZFNoaWZ0UmVxdWVzdBoWLmdv",
          "b2dsZS5wcm90b2J1Zi5FbXB0eRJSChdEZWxldGVQbGFubmVkQmFuZFNoaWZ0",
          "cxIfLkRlbGV0ZVBsYW5uZWRCYW5kU2hpZnRzUmVxdWVzdBoWLmdvb2dsZS5w",
          "cm90b2J1Zi5FbXB0eRJWChVFeHBvcnRQbGFubmluZ1RvRXhjZWwSHS5FeHBv",
          "cnRQbGFubmluZ1RvRXhjZWxSZXF1ZXN0Gh4uRXhwb3J0UGxhbm5pbmdUb0V4",
          "Y2VsUmVzcG9uc2USVgoZR2VuZXJhdGVQbGFubmVkQmFuZFNoaWZ0cxIhLkdl",
          "bmVyYXRlUGxhbm5lZEJhbmRTaGlmdHNSZXF1ZXN0GhYuZ29vZ2xlLnByb3Rv",
          "YnVmLkVtcHR5EmgKG0dldEFub21hbG91c1NoaWZ0UmVwYWlyRGF0YRIjLkdl",
          "dEFub21hbG91c1NoaWZ0UmVwYWlyRGF0YVJlcXVlc3QaJC5HZXRBbm9tYWxv",
          "dXNTaGlmdFJlcGFpckRhdGFSZXNwb25zZRJrChxHZXRFbXBsb3llZVBsYW5u",
          "ZWRCYW5kU2hpZnRzEiQuR2V0RW1wbG95ZWVQbGFubmVkQmFuZFNoaWZ0c1Jl",
          "cXVlc3QaJS5HZXRFbXBsb3llZVBsYW5uZWRCYW5kU2hpZnRzUmVzcG9uc2US",
          "UwoUR2V0UGxhbm5lZEJhbmRTaGlmdHMSHC5HZXRQbGFubmVkQmFuZFNoaWZ0",
          "c1JlcXVlc3QaHS5HZXRQbGFubmVkQmFuZFNoaWZ0c1Jlc3BvbnNlElMKFFNh",
          "dmVQbGFubmVkQmFuZFNoaWZ0EhwuU2F2ZVBsYW5uZWRCYW5kU2hpZnRSZXF1",
          "ZXN0Gh0uU2F2ZVBsYW5uZWRCYW5kU2hpZnRSZXNwb25zZRJgCh5TYXZlUGxh",
          "bm5lZEJhbmRTaGlmdHNGb3JQZXJpb2QSJi5TYXZlUGxhbm5lZEJhbmRTaGlm",
          "dHNGb3JQZXJpb2RSZXF1ZXN0GhYuZ29vZ2xlLnByb3RvYnVmLkVtcHR5QkCq",
          "Aj1UZW1wb3JhLkdycGMuU2VydmljZXMuUGxhbm5pbmdXaXRoQmFuZFNoaWZ0",
          "cy5QbGFubmVkQmFuZFNoaWZ0YgZwcm90bzM="));
    // The dependency array holds the Empty, Timestamp and wrappers descriptors plus four project
    // descriptors; Google.Protobuf compares them, in order, with the imports named inside the
    // bytes and throws on a mismatch. The type table is positional: entry 0 binds to
    // MessageTypes[0], and so on through entry 16, matching the indexes used by the Descriptor
    // properties below. The property-name strings must match the C# properties, or reflective
    // access fails. A nested array of nulls stands for map-entry types, which get no CLR class of
    // their own.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] {
          global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor,
          global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor,
          global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor,
          global::Zenrinia.Grpc.Model.Attendance.AbsenceProofReflection.Descriptor,
          global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftReflection.Descriptor,
          global::Zenrinia.Grpc.CustomTypes.CustomTypesReflection.Descriptor,
          global::Zenrinia.Grpc.Shared.DatesPeriodReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.AssignPlannedBandShiftsToEmployeesRequest), global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.AssignPlannedBandShiftsToEmployeesRequest.Parser, new[]{ "IdCompany", "IdBandShiftToIdEmployee" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.DeletePlannedBandShiftRequest), global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.DeletePlannedBandShiftRequest.Parser, new[]{ "IdPlannedBandShift" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.DeletePlannedBandShiftsRequest), global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.DeletePlannedBandShiftsRequest.Parser, new[]{ "IdPlanningUnit", "IdPlanningSimulation", "FromDate", "ToDate" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.ExportPlanningToExcelRequest), global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.ExportPlanningToExcelRequest.Parser, new[]{ "IdCompany", "IdPlanningSimulation", "FromDate", "ToDate", "IdPlanningUnits" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.ExportPlanningToExcelResponse), global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.ExportPlanningToExcelResponse.Parser, new[]{ "Ticket" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.GeneratePlannedBandShiftsRequest), global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.GeneratePlannedBandShiftsRequest.Parser, new[]{ "IdCompany", "IdPlanningUnit", "IdPlanningSimulation", "FromDate", "ToDate", "IdPlanningConfiguration", "IdShiftModelProfile" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.GetAnomalousShiftRepairDataRequest), global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.GetAnomalousShiftRepairDataRequest.Parser, new[]{ "IdPlanningUnit", "IdPlanningConfiguration", "IdPlanningSimulation", "FromDate", "ToDate", "IncludeAllEmployees" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.EmployeeWithShiftBand), global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.EmployeeWithShiftBand.Parser, new[]{ "IdEmployee", "IdShiftBand" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.EmployeesShiftBands), global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.EmployeesShiftBands.Parser, new[]{ "EmployeesShifts" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.GetAnomalousShiftRepairDataResponse), global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.GetAnomalousShiftRepairDataResponse.Parser, new[]{ "Weeks", "Anomalies", "IdEmployeesSorted", "IdEmployeesForAnomaly", "PlannedWeekHoursAsMinutes", "TimeDifferenceOnRequiredByIdEmployee", "DistanceMetersByIdPlanningUnit", "IdCompatibleEmployees", "PreviousDaysPlannedIdEmployees", "MonthContractualMinutes" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, null, null, null, null, }),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.GetEmployeePlannedBandShiftsRequest), global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.GetEmployeePlannedBandShiftsRequest.Parser, new[]{ "IdCompany", "IdEmployee", "IdPlanningUnit", "IdPlanningSimulation", "FromDate", "ToDate" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.GetEmployeePlannedBandShiftsResponse), global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.GetEmployeePlannedBandShiftsResponse.Parser, new[]{ "PlannedBandShifts", "PlannedExternalBandShifts", "AbsenceProofs" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.GetPlannedBandShiftsRequest), global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.GetPlannedBandShiftsRequest.Parser, new[]{ "IdCompany", "IdPlanningUnit", "IdPlanningSimulation", "FromDate", "ToDate" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.GetPlannedBandShiftsResponse), global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.GetPlannedBandShiftsResponse.Parser, new[]{ "PlannedBandShifts", "PlannedExternalBandShifts", "AbsenceProofs" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.SavePlannedBandShiftRequest), global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.SavePlannedBandShiftRequest.Parser, new[]{ "PlannedBandShift" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.SavePlannedBandShiftResponse), global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.SavePlannedBandShiftResponse.Parser, new[]{ "PlannedBandShift" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.SavePlannedBandShiftsForPeriodRequest), global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.SavePlannedBandShiftsForPeriodRequest.Parser, new[]{ "IdPlanningUnit", "IdPlanningSimulation", "FromDate", "ToDate", "PlannedBandShifts" }, null, null, null, null)
        }));
  }

}
#endregion

#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
public sealed partial class AssignPlannedBandShiftsToEmployeesRequest : pb::IMessage<AssignPlannedBandShiftsToEmployeesRequest> {
  /// <summary>
  /// One parser per message type, shared by every caller. Its factory lambda creates a fresh empty
  /// AssignPlannedBandShiftsToEmployeesRequest for each parse, so parsed messages never share state
  /// through the parser.
  /// </summary>
  private static readonly pb::MessageParser<AssignPlannedBandShiftsToEmployeesRequest> _parser = new pb::MessageParser<AssignPlannedBandShiftsToEmployeesRequest>(() => new AssignPlannedBandShiftsToEmployeesRequest());
  /// <summary>
  /// Decode with Parser.ParseFrom. The getter returns the static instance above instead of building
  /// a new parser on each call.
  /// </summary>
  public static pb::MessageParser<AssignPlannedBandShiftsToEmployeesRequest> Parser { get { return _parser; } }

  /// <summary>
  /// Index 0 must match this message's position both in the descriptor bytes and in the static
  /// constructor's type table. Reading this property also forces that constructor to run if it has
  /// not yet.
  /// </summary>
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[0]; }
  }

  /// <summary>
  /// The setter stores any long, including 0 and negative values, without any check.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdCompany {
    get { return idCompany_; }
    set {
      idCompany_ = value;
    }
  }

  /// <summary>
  /// Map keyed by long, so each key holds at most one long value, and one value may appear under
  /// many keys. For example, keys 10 and 11 can both map to 5, but key 10 cannot map to both 5 and
  /// 6. The property is get-only, so callers add entries to the existing map. This one map field is
  /// why the type table gives this message a single nested null.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  public pbc::MapField<long, long> IdBandShiftToIdEmployee {
    // Returns the backing map itself, so changes made through this reference are changes to the
    // message.
    get { return idBandShiftToIdEmployee_; }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
public sealed partial class DeletePlannedBandShiftRequest : pb::IMessage<DeletePlannedBandShiftRequest> {
  /// <summary>
  /// Shared parser whose factory builds a new empty DeletePlannedBandShiftRequest on every parse.
  /// </summary>
  private static readonly pb::MessageParser<DeletePlannedBandShiftRequest> _parser = new pb::MessageParser<DeletePlannedBandShiftRequest>(() => new DeletePlannedBandShiftRequest());
  public static pb::MessageParser<DeletePlannedBandShiftRequest> Parser { get { return _parser; } }

  /// <summary>
  /// Index 1 in MessageTypes, second in the type table; both positions must stay aligned.
  /// </summary>
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[1]; }
  }

  /// <summary>
  /// The only field of this message, a single long. Unlike IdPlanningSimulation in the other
  /// requests, it is not nullable, so there is no separate null state to test.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdPlannedBandShift {
    get { return idPlannedBandShift_; }
    set {
      idPlannedBandShift_ = value;
    }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
public sealed partial class DeletePlannedBandShiftsRequest : pb::IMessage<DeletePlannedBandShiftsRequest> {
  /// <summary>
  /// Shared parser; each parse starts from a new DeletePlannedBandShiftsRequest, so results from
  /// earlier parses never leak into later ones.
  /// </summary>
  private static readonly pb::MessageParser<DeletePlannedBandShiftsRequest> _parser = new pb::MessageParser<DeletePlannedBandShiftsRequest>(() => new DeletePlannedBandShiftsRequest());
  public static pb::MessageParser<DeletePlannedBandShiftsRequest> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 2; the type table lists its four property names in the same order as the properties
    // below.
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[2]; }
  }

  /// <summary>
  /// Plain long with no validation in the setter; 0 is stored like any other value.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdPlanningUnit {
    get { return idPlanningUnit_; }
    set {
      idPlanningUnit_ = value;
    }
  }

  /// <summary>
  /// Nullable long: null and 0 are different values here. Code that reads it must test HasValue
  /// before using .Value, which throws InvalidOperationException when the value is null.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdPlanningSimulation {
    get { return idPlanningSimulation_; }
    set {
      idPlanningSimulation_ = value;
    }
  }

  /// <summary>
  /// Holds the caller's Timestamp object itself, not a copy, so changing that object after
  /// assigning it also changes this message. To build one from a DateTime, Timestamp.FromDateTime
  /// needs DateTimeKind.Utc and throws ArgumentException for any other kind.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp FromDate {
    get { return fromDate_; }
    set {
      fromDate_ = value;
    }
  }

  /// <summary>
  /// Stored by reference, like FromDate. The setter does not compare it with FromDate, so a range
  /// with ToDate before FromDate can still be built.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp ToDate {
    get { return toDate_; }
    set {
      toDate_ = value;
    }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
public sealed partial class ExportPlanningToExcelRequest : pb::IMessage<ExportPlanningToExcelRequest> {
  /// <summary>
  /// Shared parser whose factory yields a fresh ExportPlanningToExcelRequest per parse.
  /// </summary>
  private static readonly pb::MessageParser<ExportPlanningToExcelRequest> _parser = new pb::MessageParser<ExportPlanningToExcelRequest>(() => new ExportPlanningToExcelRequest());
  public static pb::MessageParser<ExportPlanningToExcelRequest> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 3 in MessageTypes and in the type table, which lists five property names for this
    // message.
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[3]; }
  }

  /// <summary>
  /// Long set as given; the setter adds no range or sign check.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdCompany {
    get { return idCompany_; }
    set {
      idCompany_ = value;
    }
  }

  /// <summary>
  /// Nullable, so a null simulation id is a distinct state from 0; test HasValue before reading
  /// Value.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdPlanningSimulation {
    get { return idPlanningSimulation_; }
    set {
      idPlanningSimulation_ = value;
    }
  }

  /// <summary>
  /// Timestamp counts seconds and nanos from the Unix epoch in UTC; ToDateTime returns a DateTime
  /// of kind Utc. The reference passed in is kept, not copied.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp FromDate {
    get { return fromDate_; }
    set {
      fromDate_ = value;
    }
  }

  /// <summary>
  /// End of the range, kept by reference and not checked against FromDate.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp ToDate {
    get { return toDate_; }
    set {
      toDate_ = value;
    }
  }

  /// <summary>
  /// Get-only RepeatedField of longs: callers Add or AddRange into it. It keeps insertion order and
  /// duplicates, so adding 7 twice gives two entries, and an empty list is a valid value.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<long> IdPlanningUnits {
    get { return idPlanningUnits_; }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
public sealed partial class ExportPlanningToExcelResponse : pb::IMessage<ExportPlanningToExcelResponse> {
  /// <summary>
  /// Shared parser that creates a new ExportPlanningToExcelResponse for each parse.
  /// </summary>
  private static readonly pb::MessageParser<ExportPlanningToExcelResponse> _parser = new pb::MessageParser<ExportPlanningToExcelResponse>(() => new ExportPlanningToExcelResponse());
  public static pb::MessageParser<ExportPlanningToExcelResponse> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 4, the position right after the matching request, in both the descriptor and the type
    // table.
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[4]; }
  }

  /// <summary>
  /// Single string field, the only payload of this response. The setter stores the value exactly as
  /// assigned, with no trimming or format check.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Ticket {
    get { return ticket_; }
    set {
      ticket_ = value;
    }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
public sealed partial class GeneratePlannedBandShiftsRequest : pb::IMessage<GeneratePlannedBandShiftsRequest> {
  /// <summary>
  /// Shared parser; each parse begins from an empty GeneratePlannedBandShiftsRequest.
  /// </summary>
  private static readonly pb::MessageParser<GeneratePlannedBandShiftsRequest> _parser = new pb::MessageParser<GeneratePlannedBandShiftsRequest>(() => new GeneratePlannedBandShiftsRequest());
  public static pb::MessageParser<GeneratePlannedBandShiftsRequest> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 5. The type table lists seven property names, and their order matches the properties
    // below.
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[5]; }
  }

  /// <summary>
  /// Stored without checks, like every long setter in this class.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdCompany {
    get { return idCompany_; }
    set {
      idCompany_ = value;
    }
  }

  /// <summary>
  /// Not nullable here, unlike IdPlanningSimulation, so every instance carries some long value for
  /// it.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdPlanningUnit {
    get { return idPlanningUnit_; }
    set {
      idPlanningUnit_ = value;
    }
  }

  /// <summary>
  /// Null means no simulation id was given, which is different from 0; callers must check HasValue.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdPlanningSimulation {
    get { return idPlanningSimulation_; }
    set {
      idPlanningSimulation_ = value;
    }
  }

  /// <summary>
  /// Kept by reference; to set it from a local time, convert it to UTC first, because
  /// Timestamp.FromDateTime rejects DateTimeKind.Local and Unspecified.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp FromDate {
    get { return fromDate_; }
    set {
      fromDate_ = value;
    }
  }

  /// <summary>
  /// Kept by reference; no ordering against FromDate is enforced in this class.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp ToDate {
    get { return toDate_; }
    set {
      toDate_ = value;
    }
  }

  /// <summary>
  /// Long accepted as is; the setter does not check it against IdPlanningUnit or any other field.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdPlanningConfiguration {
    get { return idPlanningConfiguration_; }
    set {
      idPlanningConfiguration_ = value;
    }
  }

  /// <summary>
  /// Plain long with no validation; the last of the seven fields recorded in the type table.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdShiftModelProfile {
    get { return idShiftModelProfile_; }
    set {
      idShiftModelProfile_ = value;
    }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
public sealed partial class GetAnomalousShiftRepairDataRequest : pb::IMessage<GetAnomalousShiftRepairDataRequest> {
  /// <summary>
  /// Shared parser producing a new GetAnomalousShiftRepairDataRequest for each parse.
  /// </summary>
  private static readonly pb::MessageParser<GetAnomalousShiftRepairDataRequest> _parser = new pb::MessageParser<GetAnomalousShiftRepairDataRequest>(() => new GetAnomalousShiftRepairDataRequest());
  public static pb::MessageParser<GetAnomalousShiftRepairDataRequest> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 6. It comes before the two helper messages at indexes 7 and 8, which are used by the
    // response at index 9.
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[6]; }
  }

  /// <summary>
  /// Unlike most other requests here, this one has no IdCompany field. It starts directly with this
  /// long.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdPlanningUnit {
    get { return idPlanningUnit_; }
    set {
      idPlanningUnit_ = value;
    }
  }

  /// <summary>
  /// Plain long with no check in the setter.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdPlanningConfiguration {
    get { return idPlanningConfiguration_; }
    set {
      idPlanningConfiguration_ = value;
    }
  }

  /// <summary>
  /// Nullable simulation id; .Value throws InvalidOperationException when it is null.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdPlanningSimulation {
    get { return idPlanningSimulation_; }
    set {
      idPlanningSimulation_ = value;
    }
  }

  /// <summary>
  /// Holds the caller's Timestamp instance; mutating it afterwards changes this request too.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp FromDate {
    get { return fromDate_; }
    set {
      fromDate_ = value;
    }
  }

  /// <summary>
  /// Same reference semantics as FromDate, with no check that the range is in order.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp ToDate {
    get { return toDate_; }
    set {
      toDate_ = value;
    }
  }

  /// <summary>
  /// A bool, so it has only two states and no null; a C# bool defaults to false unless set.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IncludeAllEmployees {
    get { return includeAllEmployees_; }
    set {
      includeAllEmployees_ = value;
    }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
public sealed partial class EmployeeWithShiftBand : pb::IMessage<EmployeeWithShiftBand> {
  /// <summary>
  /// Shared parser; each parse yields a new EmployeeWithShiftBand.
  /// </summary>
  private static readonly pb::MessageParser<EmployeeWithShiftBand> _parser = new pb::MessageParser<EmployeeWithShiftBand>(() => new EmployeeWithShiftBand());
  public static pb::MessageParser<EmployeeWithShiftBand> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 7. Its only use shown here is as the element type of EmployeesShiftBands.
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[7]; }
  }

  /// <summary>
  /// One half of a pair of longs; the setter does not validate it.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdEmployee {
    get { return idEmployee_; }
    set {
      idEmployee_ = value;
    }
  }

  /// <summary>
  /// The other half of the pair. A list of these pairs can repeat the same IdEmployee with
  /// different values here, because nothing enforces uniqueness.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdShiftBand {
    get { return idShiftBand_; }
    set {
      idShiftBand_ = value;
    }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
public sealed partial class EmployeesShiftBands : pb::IMessage<EmployeesShiftBands> {
  /// <summary>
  /// Shared parser creating a new EmployeesShiftBands per parse.
  /// </summary>
  private static readonly pb::MessageParser<EmployeesShiftBands> _parser = new pb::MessageParser<EmployeesShiftBands>(() => new EmployeesShiftBands());
  public static pb::MessageParser<EmployeesShiftBands> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 8. This message wraps a repeated field so it can serve as a map value, because
    // protobuf map values cannot themselves be repeated fields.
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[8]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.EmployeeWithShiftBand> EmployeesShifts {
    // Get-only list, filled in place. Order and duplicate pairs are kept as added.
    get { return employeesShifts_; }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
public sealed partial class GetAnomalousShiftRepairDataResponse : pb::IMessage<GetAnomalousShiftRepairDataResponse> {
  /// <summary>
  /// Shared parser; each parse starts from a new, empty response.
  /// </summary>
  private static readonly pb::MessageParser<GetAnomalousShiftRepairDataResponse> _parser = new pb::MessageParser<GetAnomalousShiftRepairDataResponse>(() => new GetAnomalousShiftRepairDataResponse());
  public static pb::MessageParser<GetAnomalousShiftRepairDataResponse> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 9. Its type table entry has six nested nulls, one for each map field below.
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[9]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Zenrinia.Grpc.Shared.DatesPeriodDto> Weeks {
    // Get-only list of DatesPeriodDto entries, kept in insertion order.
    get { return weeks_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto> Anomalies {
    // Get-only list of PlannedBandShiftDto items; each item is a reference to a message object,
    // not a copy.
    get { return anomalies_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<long> IdEmployeesSorted {
    // Get-only list of longs. It keeps the exact order it is filled in, so any sorting is the
    // producer's job, not this class's.
    get { return idEmployeesSorted_; }
  }

  /// <summary>
  /// Map from a long key to an Int64List; a list is wrapped in a message type because protobuf map
  /// values cannot be repeated fields. Each key appears at most once.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<long, global::Zenrinia.Grpc.CustomTypes.Int64List> IdEmployeesForAnomaly {
    get { return idEmployeesForAnomaly_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<long, global::Zenrinia.Grpc.CustomTypes.Int32List> PlannedWeekHoursAsMinutes {
    // Map from a long key to an Int32List. Int32 values allow up to 2,147,483,647 per element.
    get { return plannedWeekHoursAsMinutes_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<long, int> TimeDifferenceOnRequiredByIdEmployee {
    // Map of long to int. Values are signed, so negative numbers can be stored as well as positive
    // ones.
    get { return timeDifferenceOnRequiredByIdEmployee_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<long, int> DistanceMetersByIdPlanningUnit {
    // Map of long to int. An int holds up to 2,147,483,647, so in meters that is about 2.1 million
    // kilometers per entry.
    get { return distanceMetersByIdPlanningUnit_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<long> IdCompatibleEmployees {
    // Get-only list of longs; duplicates and order are kept as added.
    get { return idCompatibleEmployees_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<string, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.EmployeesShiftBands> PreviousDaysPlannedIdEmployees {
    // The only map here with string keys, so keys are compared as strings. Each value is an
    // EmployeesShiftBands message holding a list of pairs.
    get { return previousDaysPlannedIdEmployees_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<long, int> MonthContractualMinutes {
    // Map of long to int. Assigning through the indexer to an existing key replaces its value,
    // while MapField.Add throws on a duplicate key.
    get { return monthContractualMinutes_; }
  }

}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
public sealed partial class GetEmployeePlannedBandShiftsRequest : pb::IMessage<GetEmployeePlannedBandShiftsRequest> {
  /// <summary>
  /// Shared parser creating a fresh GetEmployeePlannedBandShiftsRequest per parse.
  /// </summary>
  private static readonly pb::MessageParser<GetEmployeePlannedBandShiftsRequest> _parser = new pb::MessageParser<GetEmployeePlannedBandShiftsRequest>(() => new GetEmployeePlannedBandShiftsRequest());
  public static pb::MessageParser<GetEmployeePlannedBandShiftsRequest> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 10. It is the only request here that carries both IdEmployee and IdPlanningUnit.
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[10]; }
  }

  /// <summary>
  /// Long with no setter check.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdCompany {
    get { return idCompany_; }
    set {
      idCompany_ = value;
    }
  }

  /// <summary>
  /// Plain long. Nothing here ties it to IdCompany, so any pairing is accepted.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdEmployee {
    get { return idEmployee_; }
    set {
      idEmployee_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdPlanningUnit {
    get { return idPlanningUnit_; }
    set {
      idPlanningUnit_ = value;
    }
  }

  /// <summary>
  /// Nullable; null is distinct from 0 and must be tested with HasValue.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdPlanningSimulation {
    get { return idPlanningSimulation_; }
    set {
      idPlanningSimulation_ = value;
    }
  }

  /// <summary>
  /// Timestamp kept by reference; Timestamp.FromDateTime needs a UTC DateTime to build one.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp FromDate {
    get { return fromDate_; }
    set {
      fromDate_ = value;
    }
  }

  /// <summary>
  /// Kept by reference and not checked against FromDate.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp ToDate {
    get { return toDate_; }
    set {
      toDate_ = value;
    }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
public sealed partial class GetEmployeePlannedBandShiftsResponse : pb::IMessage<GetEmployeePlannedBandShiftsResponse> {
  /// <summary>
  /// Shared parser; every parse yields a separate GetEmployeePlannedBandShiftsResponse.
  /// </summary>
  private static readonly pb::MessageParser<GetEmployeePlannedBandShiftsResponse> _parser = new pb::MessageParser<GetEmployeePlannedBandShiftsResponse>(() => new GetEmployeePlannedBandShiftsResponse());
  public static pb::MessageParser<GetEmployeePlannedBandShiftsResponse> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 11. It has the same three fields, in the same order, as GetPlannedBandShiftsResponse
    // at index 13.
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[11]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto> PlannedBandShifts {
    // Get-only list of PlannedBandShiftDto references.
    get { return plannedBandShifts_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto> PlannedExternalBandShifts {
    // A second list of the same element type, kept apart from PlannedBandShifts, so one DTO can be
    // placed in either list or in both.
    get { return plannedExternalBandShifts_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Attendance.AbsenceProofDto> AbsenceProofs {
    // Get-only list of AbsenceProofDto, a type described by another descriptor passed in as a
    // dependency.
    get { return absenceProofs_; }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
public sealed partial class GetPlannedBandShiftsRequest : pb::IMessage<GetPlannedBandShiftsRequest> {
  /// <summary>
  /// Shared parser creating a new GetPlannedBandShiftsRequest per parse.
  /// </summary>
  private static readonly pb::MessageParser<GetPlannedBandShiftsRequest> _parser = new pb::MessageParser<GetPlannedBandShiftsRequest>(() => new GetPlannedBandShiftsRequest());
  public static pb::MessageParser<GetPlannedBandShiftsRequest> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 12. This request has the same fields as the per-employee request at index 10, minus
    // IdEmployee.
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[12]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdCompany {
    get { return idCompany_; }
    set {
      idCompany_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdPlanningUnit {
    get { return idPlanningUnit_; }
    set {
      idPlanningUnit_ = value;
    }
  }

  /// <summary>
  /// Nullable simulation id; HasValue separates null from 0.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdPlanningSimulation {
    get { return idPlanningSimulation_; }
    set {
      idPlanningSimulation_ = value;
    }
  }

  /// <summary>
  /// Kept by reference; the setter neither copies it nor checks it.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp FromDate {
    get { return fromDate_; }
    set {
      fromDate_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp ToDate {
    get { return toDate_; }
    set {
      toDate_ = value;
    }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
public sealed partial class GetPlannedBandShiftsResponse : pb::IMessage<GetPlannedBandShiftsResponse> {
  /// <summary>
  /// Shared parser whose factory returns an empty GetPlannedBandShiftsResponse.
  /// </summary>
  private static readonly pb::MessageParser<GetPlannedBandShiftsResponse> _parser = new pb::MessageParser<GetPlannedBandShiftsResponse>(() => new GetPlannedBandShiftsResponse());
  public static pb::MessageParser<GetPlannedBandShiftsResponse> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 13. Its layout matches the response at index 11, so code filling one can be reused for
    // the other.
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[13]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto> PlannedBandShifts {
    // Get-only list filled in place; an empty list is a valid result.
    get { return plannedBandShifts_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto> PlannedExternalBandShifts {
    get { return plannedExternalBandShifts_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Attendance.AbsenceProofDto> AbsenceProofs {
    get { return absenceProofs_; }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
public sealed partial class SavePlannedBandShiftRequest : pb::IMessage<SavePlannedBandShiftRequest> {
  /// <summary>
  /// Shared parser creating a new SavePlannedBandShiftRequest per parse.
  /// </summary>
  private static readonly pb::MessageParser<SavePlannedBandShiftRequest> _parser = new pb::MessageParser<SavePlannedBandShiftRequest>(() => new SavePlannedBandShiftRequest());
  public static pb::MessageParser<SavePlannedBandShiftRequest> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 14. This request holds a single message-typed field.
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[14]; }
  }

  /// <summary>
  /// Stores the DTO reference as given, with no copy. Assigning the same object to the response
  /// below makes both messages share it, so a change through one shows in the other.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto PlannedBandShift {
    get { return plannedBandShift_; }
    set {
      plannedBandShift_ = value;
    }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
public sealed partial class SavePlannedBandShiftResponse : pb::IMessage<SavePlannedBandShiftResponse> {
  /// <summary>
  /// Shared parser whose factory gives a fresh SavePlannedBandShiftResponse.
  /// </summary>
  private static readonly pb::MessageParser<SavePlannedBandShiftResponse> _parser = new pb::MessageParser<SavePlannedBandShiftResponse>(() => new SavePlannedBandShiftResponse());
  public static pb::MessageParser<SavePlannedBandShiftResponse> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 15. It has the same single field as the request at index 14.
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[15]; }
  }

  /// <summary>
  /// Holds a PlannedBandShiftDto by reference, exactly as assigned.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto PlannedBandShift {
    get { return plannedBandShift_; }
    set {
      plannedBandShift_ = value;
    }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
public sealed partial class SavePlannedBandShiftsForPeriodRequest : pb::IMessage<SavePlannedBandShiftsForPeriodRequest> {
  /// <summary>
  /// Shared parser; each parse starts from a new SavePlannedBandShiftsForPeriodRequest.
  /// </summary>
  private static readonly pb::MessageParser<SavePlannedBandShiftsForPeriodRequest> _parser = new pb::MessageParser<SavePlannedBandShiftsForPeriodRequest>(() => new SavePlannedBandShiftsForPeriodRequest());
  public static pb::MessageParser<SavePlannedBandShiftsForPeriodRequest> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 16, the last entry in both MessageTypes and the type table. A new message added after
    // it would take index 17 in both places.
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[16]; }
  }

  /// <summary>
  /// Long stored without validation.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdPlanningUnit {
    get { return idPlanningUnit_; }
    set {
      idPlanningUnit_ = value;
    }
  }

  /// <summary>
  /// Nullable; read Value only after checking HasValue.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdPlanningSimulation {
    get { return idPlanningSimulation_; }
    set {
      idPlanningSimulation_ = value;
    }
  }

  /// <summary>
  /// Start of the period, kept by reference.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp FromDate {
    get { return fromDate_; }
    set {
      fromDate_ = value;
    }
  }

  /// <summary>
  /// End of the period. Nothing in this class checks that it is after FromDate.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp ToDate {
    get { return toDate_; }
    set {
      toDate_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto> PlannedBandShifts {
    // Get-only list of DTOs to fill in place. Nothing in this class checks that their dates fall
    // between FromDate and ToDate.
    get { return plannedBandShifts_; }
  }
}

#endregion

}

#endregion Designer generated code
