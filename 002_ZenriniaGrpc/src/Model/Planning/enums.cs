/*
 * Declares the four planning enumerations and a descriptor for them, built once from serialized
 * descriptor bytes. The static constructor of EnumsReflection decodes those bytes, builds a
 * FileDescriptor with no dependencies and pairs it with the CLR enum types. That pairing lets
 * protobuf reflection and JSON formatting map each enum value to its wire name. Each member
 * carries its wire name in an OriginalName attribute, and its number is the value sent on the
 * wire.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Planning {

  /// <summary>
  /// Reflection information for the planning enumerations
  /// </summary>
  public static class EnumsReflection {

    #region Descriptor
    /// <summary>
    /// File descriptor for the planning enumerations
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // Set by the static constructor on first access to this class.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static EnumsReflection() {
      // The pieces are concatenated and then base64-decoded into the serialized descriptor bytes,
      // whose content has to stay in step with the enums below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiFQcm90b3MvUGxhbm5pbmcvTW9kZWwvZW51bXMucHJvdG8quQQKEFBsYW5u",
            "aW5nUnVsZVR5cGUSIgoeUExBTk5JTkdfUlVMRV9UWVBFX1dPUktFRF9EQVlT",
            "EAASNAowUExBTk5JTkdfUlVMRV9UWVBFX0ZSRUVfREFZU19TRVFVRU5DRVNf",
            "SU5fUEVSSU9EEAESLQopUExBTk5JTkdfUlVMRV9UWVBFX0ZSRUVfQUZURVJf",
            "V09SS0VEX0RBWVMQAhIvCitQTEFOTklOR19SVUxFX1RZUEVfRlJFRV9USU1F",
            "X0ZPUl9XT1JLRURfREFZEAMSLgoqUExBTk5JTkdfUlVMRV9UWVBFX1dFRUtf",
            "REFZX0ZSRUVfRlJFUVVFTkNFEAQSKwonUExBTk5JTkdfUlVMRV9UWVBFX0lO",
            "Q09NUEFUSUJMRV9XT1JLRVJTEAUSJAogUExBTk5JTkdfUlVMRV9UWVBFX0ZS",
            "RUVfQklSVEhEQVkQBhIxCi1QTEFOTklOR19SVUxFX1RZUEVfTElNSVRfSE9V",
            "UlNfQVNfQllfQ09OVFJBQ1QQBxInCiNQTEFOTklOR19SVUxFX1RZUEVfQUxU",
            "RVJOQVRFX1NISUZUUxAIEjYKMlBMQU5OSU5HX1JVTEVfVFlQRV9NSU5JTVVN",
            "X1NISUZUU19ESVNUQU5DRV9NSU5VVEVTEAkSKQolUExBTk5JTkdfUlVMRV9U",
            "WVBFX0ZSRUVfREFZX0ZSRVFVRU5DRRAKEikKJVBMQU5OSU5HX1JVTEVfVFlQ",
            "RV9GUkVFX0RBWVNfU0VRVUVOQ0UQCyo1ChBQbGFubmluZ1Rhc2tUeXBlEiEK",
            "HVBMQU5OSU5HX1RBU0tfVFlQRV9HRU5FUkFUSU9OEAAqrAEKG1BsYW5uaW5n",
            "UnVsZUZsZXhpYmlsaXR5U2lnbhI0CjBQTEFOTklOR19SVUxFX0ZMRVhJQklM",
            "SVRZX1NJR05fUE9TSVRJVkVfTkVHQVRJVkUQABIqCiZQTEFOTklOR19SVUxF",
            "X0ZMRVhJQklMSVlfU0lHTl9QT1NJVElWRRABEisKJ1BMQU5OSU5HX1JVTEVf",
            "RkxFWElCSUxJVFlfU0lHTl9ORUdBVElWRRACKr4BCipQbGFubmVkVGltZUZv",
            "ckF0dGVuZGFuY2VQcm9wb3J0aW9uQ3JpdGVyaWESRgpCUExBTk5FRF9USU1F",
            "X0ZPUl9BVFRFTkRBTkNFX1BST1BPUlRJT05fQ1JJVEVSSUFfQUNUVUFMX1dP",
            "UktFRF9USU1FEAASSApEUExBTk5FRF9USU1FX0ZPUl9BVFRFTkRBTkNFX1BS",
            "T1BPUlRJT05fQ1JJVEVSSUFfRVhQRUNURURfV09SS0VEX1RJTUUQAUIeqgIb",
            "VGVtcG9yYS5HcnBjLk1vZGVsLlBsYW5uaW5nYgZwcm90bzM="));
      // The enum types are matched to the descriptor's enums by position, so this list has to
      // follow the descriptor's declaration order. No messages or extensions are registered here,
      // hence the two nulls.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(PlanningRuleType), typeof(PlanningTaskType), typeof(PlanningRuleFlexibilitySign), typeof(PlannedTimeForAttendanceProportionCriteria), }, null, null));
    }
    #endregion
  }

  #region Enums
  /// <summary>
  /// Value 0 is the proto3 default, so a rule type that is absent on the wire reads as WorkedDays.
  /// </summary>
  public enum PlanningRuleType {
    [pbr::OriginalName("PLANNING_RULE_TYPE_WORKED_DAYS")] WorkedDays = 0,
    [pbr::OriginalName("PLANNING_RULE_TYPE_FREE_DAYS_SEQUENCES_IN_PERIOD")] FreeDaysSequencesInPeriod = 1,
    [pbr::OriginalName("PLANNING_RULE_TYPE_FREE_AFTER_WORKED_DAYS")] FreeAfterWorkedDays = 2,
    [pbr::OriginalName("PLANNING_RULE_TYPE_FREE_TIME_FOR_WORKED_DAY")] FreeTimeForWorkedDay = 3,
    [pbr::OriginalName("PLANNING_RULE_TYPE_WEEK_DAY_FREE_FREQUENCY")] WeekDayFreeFrequency = 4,
    [pbr::OriginalName("PLANNING_RULE_TYPE_INCOMPATIBLE_WORKERS")] IncompatibleWorkers = 5,
    [pbr::OriginalName("PLANNING_RULE_TYPE_FREE_BIRTHDAY")] FreeBirthday = 6,
    [pbr::OriginalName("PLANNING_RULE_TYPE_LIMIT_HOURS_AS_BY_CONTRACT")] LimitHoursAsByContract = 7,
    [pbr::OriginalName("PLANNING_RULE_TYPE_ALTERNATE_SHIFTS")] AlternateShifts = 8,
    [pbr::OriginalName("PLANNING_RULE_TYPE_MINIMUM_SHIFTS_DISTANCE_MINUTES")] MinimumShiftsDistanceMinutes = 9,
    [pbr::OriginalName("PLANNING_RULE_TYPE_FREE_DAY_FREQUENCY")] FreeDayFrequency = 10,
    [pbr::OriginalName("PLANNING_RULE_TYPE_FREE_DAYS_SEQUENCE")] FreeDaysSequence = 11,
  }

  /// <summary>
  /// Planning task type
  /// </summary>
  public enum PlanningTaskType {
    /// <summary>
    /// Only one member, the default 0, so any field of this type that is left unset reads as
    /// Generation.
    /// </summary>
    [pbr::OriginalName("PLANNING_TASK_TYPE_GENERATION")] Generation = 0,
  }

  /// <summary>
  /// PositiveNegative is 0 and is therefore the value an unset field takes.
  /// </summary>
  public enum PlanningRuleFlexibilitySign {
    [pbr::OriginalName("PLANNING_RULE_FLEXIBILITY_SIGN_POSITIVE_NEGATIVE")] PositiveNegative = 0,
    [pbr::OriginalName("PLANNING_RULE_FLEXIBILITY_SIGN_POSITIVE")] Positive = 1,
    [pbr::OriginalName("PLANNING_RULE_FLEXIBILITY_SIGN_NEGATIVE")] Negative = 2,
  }

  public enum PlannedTimeForAttendanceProportionCriteria {
    /// <summary>
    /// The numbers are the wire values, so renumbering a member changes the meaning of data already
    /// encoded.
    /// </summary>
    [pbr::OriginalName("PLANNED_TIME_FOR_ATTENDANCE_PROPORTION_CRITERIA_ACTUAL_WORKED_TIME")] ActualWorkedTime = 0,
    [pbr::OriginalName("PLANNED_TIME_FOR_ATTENDANCE_PROPORTION_CRITERIA_EXPECTED_WORKED_TIME")] ExpectedWorkedTime = 1,
  }
  #endregion
}
#nullable restore
#endregion
