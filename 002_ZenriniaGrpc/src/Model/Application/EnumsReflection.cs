#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Application {

  /// <summary>Holder for reflection information generated from Protos/Application/Model/enums.proto</summary>
  public static class EnumsReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/Application/Model/enums.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Does not return null once the static constructor has finished normally, because the
      // runtime runs that constructor before this getter executes, so no lock or lazy check is
      // needed here.
      get { return descriptor; }
    }
    /// <summary>
    /// Only the static constructor writes this field, and nothing reassigns it, so every caller
    /// shares one descriptor instance for as long as the type stays loaded.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, on the first access to Descriptor or any other static member. If decoding or
    /// building throws, the type stays unusable, and each later access raises
    /// TypeInitializationException that wraps the original error.
    /// </summary>
    static EnumsReflection() {
      // The literals are joined in order into one base64 string before decoding, so splitting,
      // reordering or editing any chunk changes the decoded bytes. Convert.FromBase64String throws
      // FormatException if the joined text is not valid base64, for example when its length is not
      // a multiple of four.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiRQcm90b3MvQXBwbGljYXRpb24vTW9kZWwvZW51bXMucHJvdG8qmwEKEkFw",
            "aUFwcGxpY2F0aW9uVHlwZRIfChtBUFBMSUNBVElPTl9UWVBFX1dFQl9TRVJW",
            "RVIQABIiCh5BUFBMSUNBVElPTl9UWVBFX0JST1dTRVJfQkFTRUQQARIfChtB",
            "UFBMSUNBVElPTl9UWVBFX05BVElWRV9BUFAQAhIfChtBUFBMSUNBVElPTl9U",
            "WVBFX01PQklMRV9BUFAQAyq0AwoUQXR0YWNobWVudFRhcmdldFR5cGUSIwof",
            "QVRUQUNITUVOVF9UQVJHRVRfVFlQRV9FTVBMT1lFRRAAEiEKHUFUVEFDSE1F",
            "TlRfVEFSR0VUX1RZUEVfQ09VUlNFEAESKgomQVRUQUNITUVOVF9UQVJHRVRf",
            "VFlQRV9FTVBMT1lFRV9DT1VSU0UQAhIpCiVBVFRBQ0hNRU5UX1RBUkdFVF9U",
            "WVBFX0VNUExPWUVFX0VWRU5UEAMSLworQVRUQUNITUVOVF9UQVJHRVRfVFlQ",
            "RV9FTVBMT1lFRV9IRUFMVEhDSEVDSxAEEicKI0FUVEFDSE1FTlRfVEFSR0VU",
            "X1RZUEVfRVhQRU5TRUVOVFJZEAUSHgoaQVRUQUNITUVOVF9UQVJHRVRfVFlQ",
            "RV9KT0IQBhIjCh9BVFRBQ0hNRU5UX1RBUkdFVF9UWVBFX0RPQ1VNRU5UEAcS",
            "LAooQVRUQUNITUVOVF9UQVJHRVRfVFlQRV9FTVBMT1lFRV9EVUVfREFURRAI",
            "EjAKLEFUVEFDSE1FTlRfVEFSR0VUX1RZUEVfQ09NUEFOWV9DT05GSUdVUkFU",
            "SU9OEAkquwQKD0F1ZGl0T2JqZWN0VHlwZRIeChpBVURJVF9PQkpFQ1RfVFlQ",
            "RV9FTVBMT1lFRRAAEiQKIEFVRElUX09CSkVDVF9UWVBFX0VNUExPWUVFQ09V",
            "UlNFEAESKwonQVVESVRfT0JKRUNUX1RZUEVfRU1QTE9ZRUVDT1VSU0VTRVNT",
            "SU9OEAISHwobQVVESVRfT0JKRUNUX1RZUEVfVElNRVRBQkxFEAMSIwofQVVE",
            "SVRfT0JKRUNUX1RZUEVfQ0xPQ0tJTkdNT0RFTBAEEikKJUFVRElUX09CSkVD",
            "VF9UWVBFX0VNUExPWUVFSEVBTFRIQ0hFQ0sQBRIyCi5BVURJVF9PQkpFQ1Rf",
            "VFlQRV9FTVBMT1lFRUhFQUxUSENIRUNLQVRUUklCVVRFEAYSIwofQVVESVRf",
            "T0JKRUNUX1RZUEVfRU1QTE9ZRUVFVkVOVBAHEi4KKkFVRElUX09CSkVDVF9U",
            "WVBFX0VNUExPWUVFUFJPVEVDVElPTkRFVklDRRAIEiYKIkFVRElUX09CSkVD",
            "VF9UWVBFX0VNUExPWUVFV09SS1JJU0sQCRIiCh5BVURJVF9PQkpFQ1RfVFlQ",
            "RV9DT01QQU5ZQVNTRVQQChInCiNBVURJVF9PQkpFQ1RfVFlQRV9TQU5JVEFS",
            "WUFUVFJJQlVURRALEiYKIkFVRElUX09CSkVDVF9UWVBFX1BST1RFQ1RJT05E",
            "RVZJQ0UQDBIeChpBVURJVF9PQkpFQ1RfVFlQRV9XT1JLUklTSxANKnkKEkF1",
            "ZGl0VmFyaWF0aW9uVHlwZRIgChxBVURJVF9WQVJJQVRJT05fVFlQRV9DUkVB",
            "VEVEEAASIAocQVVESVRfVkFSSUFUSU9OX1RZUEVfREVMRVRFRBABEh8KG0FV",
            "RElUX1ZBUklBVElPTl9UWVBFX0VESVRFRBACKkoKF0N1c3RvbUNvbmZpZ3Vy",
            "YXRpb25UeXBlEi8KK0NVU1RPTV9DT05GSUdVUkFUSU9OX1RZUEVfUEFZX0VY",
            "UE9SVF9GT1JNQVQQACpBCgtEb21haW5TdGF0ZRIXChNET01BSU5fU1RBVEVf",
            "QUNUSVZFEAASGQoVRE9NQUlOX1NUQVRFX0RJU0FCTEVEEAEqoQEKFkVtcGxv",
            "eWVlVXNlckFjY2Vzc1R5cGUSMAosRU1QTE9ZRUVfVVNFUl9BQ0NFU1NfVFlQ",
            "RV9DT01QQU5ZX1dFQl9QT1JUQUwQABIvCitFTVBMT1lFRV9VU0VSX0FDQ0VT",
            "U19UWVBFX0RPTUFJTl9XRUJfUE9SVEFMEAESJAogRU1QTE9ZRUVfVVNFUl9B",
            "Q0NFU1NfVFlQRV9NT0JJTEUQAirHBQoNUGF5RmlsZUZvcm1hdBIdChlQYXlf",
            "RmlsZV9Gb3JtYXRfVW5kZWZpbmVkEAASHgoaUGF5X0ZpbGVfRm9ybWF0X1Rl",
            "YW1TeXN0ZW0QARIdChlQYXlfRmlsZV9Gb3JtYXRfWnVjY2hldHRpEAISHAoY",
            "UGF5X0ZpbGVfRm9ybWF0X0NMU3lzdGVtEAMSIQodUGF5X0ZpbGVfRm9ybWF0",
            "X0pvYlNpbXBsaWZpZWQQBBIcChhQYXlfRmlsZV9Gb3JtYXRfR2lzUGFnaGUQ",
            "BRIbChdQYXlfRmlsZV9Gb3JtYXRfU2l4dGVtYRAGEhcKE1BheV9GaWxlX0Zv",
            "cm1hdF9TY3QQBxIYChRQYXlfRmlsZV9Gb3JtYXRfT3NyYRAIEhoKFlBheV9G",
            "aWxlX0Zvcm1hdF9DdXN0b20QCRIeChpQYXlfRmlsZV9Gb3JtYXRfT3NyYVRv",
            "dGFscxAKEhgKFFBheV9GaWxlX0Zvcm1hdF9TZWFjEAsSGAoUUGF5X0ZpbGVf",
            "Rm9ybWF0X0luYXoQDBIkCiBQYXlfRmlsZV9Gb3JtYXRfVGVhbVN5c3RlbVJp",
            "bFByZRANEiYKIlBheV9GaWxlX0Zvcm1hdF9adWNjaGV0dGlUcnJpcHdYbWwQ",
            "DhIpCiVQYXlfRmlsZV9Gb3JtYXRfVGVhbVN5c3RlbVRpcG9SZWNvcmRJEA8S",
            "HAoYUGF5X0ZpbGVfRm9ybWF0X1BsYW5ldEhSEBASIQodUGF5X0ZpbGVfRm9y",
            "bWF0X05hbWlyaWFsUGF5dXAQERIfChtQYXlfRmlsZV9Gb3JtYXRfRGF0ZXZL",
            "b2lub3MQEhIcChhQYXlfRmlsZV9Gb3JtYXRfVHJSaWxldmEQExIcChhQYXlf",
            "RmlsZV9Gb3JtYXRfQnVmZmV0dGkQFBIiCh5QYXlfRmlsZV9Gb3JtYXRfSm9i",
            "V2l0aEFtb3VudHMQFSpsChBUYXNrRXhwb3J0Rm9ybWF0Eh4KGlRBU0tfRVhQ",
            "T1JUX0ZPUk1BVF9ERUZBVUxUEAASGgoWVEFTS19FWFBPUlRfRk9STUFUX1BE",
            "RhABEhwKGFRBU0tfRVhQT1JUX0ZPUk1BVF9FWENFTBACKocBCglUYXNrU3Rh",
            "dGUSFgoSVEFTS19TVEFURV9QRU5ESU5HEAASGQoVVEFTS19TVEFURV9QUk9D",
            "RVNTSU5HEAESFgoSVEFTS19TVEFURV9TVE9QUEVEEAISGAoUVEFTS19TVEFU",
            "RV9DT01QTEVURUQQAxIVChFUQVNLX1NUQVRFX1BBVVNFRBAEKncKCFRhc2tU",
            "eXBlEh0KGVRBU0tfVFlQRV9SRVBPUlRfQ1JFQVRJT04QABIZChVUQVNLX1RZ",
            "UEVfRVhQT1JUX0RBVEEQARIZChVUQVNLX1RZUEVfQ09NUFVUQVRJT04QAhIW",
            "ChJUQVNLX1RZUEVfUExBTk5JTkcQAyqIAQoVVXNlck5vdGlmaWNhdGlvbkxl",
            "dmVsEicKI1VTRVJfTk9USUZJQ0FUSU9OX0xFVkVMX0lORk9STUFUSU9OEAAS",
            "IwofVVNFUl9OT1RJRklDQVRJT05fTEVWRUxfV0FSTklORxABEiEKHVVTRVJf",
            "Tk9USUZJQ0FUSU9OX0xFVkVMX0VSUk9SEAIqkwEKFFVzZXJOb3RpZmljYXRp",
            "b25UeXBlEiEKHVVTRVJfTk9USUZJQ0FUSU9OX1RZUEVfU1lTVEVNEAASLwor",
            "VVNFUl9OT1RJRklDQVRJT05fVFlQRV9VUERBVEVTX05PVElGSUNBVElPThAB",
            "EicKI1VTRVJfTk9USUZJQ0FUSU9OX1RZUEVfVVNFUl9NRVNTQUdFEAIqPwoI",
            "VXNlclR5cGUSFgoSVVNFUl9UWVBFX0FQUF9VU0VSEAASGwoXVVNFUl9UWVBF",
            "X0VNUExPWUVFX1VTRVIQAUIhqgIeVGVtcG9yYS5HcnBjLk1vZGVsLkFwcGxp",
            "Y2F0aW9uYgZwcm90bzM="));
      // The empty array means this descriptor imports no other files, so building it touches no
      // other reflection class. The enum types go in as the first argument to
      // GeneratedClrTypeInfo, with null for extensions and message types, so no message classes
      // are bound. The library pairs these types with the enums in the descriptor by position. The
      // fourteen typeof entries must therefore stay in the same order as the enum declarations in
      // the serialized data, and adding or removing an enum means changing both together.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {
            typeof(global::Zenrinia.Grpc.Model.Application.ApiApplicationType),
            typeof(global::Zenrinia.Grpc.Model.Application.AttachmentTargetType),
            typeof(global::Zenrinia.Grpc.Model.Application.AuditObjectType),
            typeof(global::Zenrinia.Grpc.Model.Application.AuditVariationType),
            typeof(global::Zenrinia.Grpc.Model.Application.CustomConfigurationType),
            typeof(global::Zenrinia.Grpc.Model.Application.DomainState),
            typeof(global::Zenrinia.Grpc.Model.Application.EmployeeUserAccessType),
            typeof(global::Zenrinia.Grpc.Model.Application.PayFileFormat),
            typeof(global::Zenrinia.Grpc.Model.Application.TaskExportFormat),
            typeof(global::Zenrinia.Grpc.Model.Application.TaskState),
            typeof(global::Zenrinia.Grpc.Model.Application.TaskType),
            typeof(global::Zenrinia.Grpc.Model.Application.UserNotificationLevel),
            typeof(global::Zenrinia.Grpc.Model.Application.UserNotificationType),
            typeof(global::Zenrinia.Grpc.Model.Application.UserType), }, null, null));
    }
    #endregion

  }
}
#endregion Designer generated code
