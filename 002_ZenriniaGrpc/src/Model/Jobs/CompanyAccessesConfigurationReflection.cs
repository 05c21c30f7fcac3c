/*
 * Builds the protobuf file descriptor that describes `CompanyAccessesConfigurationDto` and makes
 * it available to that type's `Descriptor` property. A static constructor decodes the serialized
 * descriptor embedded as Base64 text and links the descriptor to the CLR type, its parser and its
 * property names. The descriptor imports no other files.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Jobs {

#region Reflection
public static class CompanyAccessesConfigurationReflection {

  #region Descriptor
  /// <summary>
  /// The static constructor runs before the first read, so this always returns the built
  /// descriptor.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static CompanyAccessesConfigurationReflection() {
    // The joined chunks must together form valid Base64, or `FromBase64String` throws and the type
    // fails to initialise.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CjpQcm90b3MvQWNjZXNzZXMvTW9kZWwvY29tcGFueV9hY2Nlc3Nlc19jb25m",
          "aWd1cmF0aW9uLnByb3RvIm8KH0NvbXBhbnlBY2Nlc3Nlc0NvbmZpZ3VyYXRp",
          "b25EdG8SCgoCaWQYASABKAMSEAoIaWREb21haW4YAiABKAMSEQoJaWRDb21w",
          "YW55GAMgASgDEhsKE3RtY1Rlcm1pbmFsc09uUlM0ODUYBCABKAhCGqoCF1Rl",
          "bXBvcmEuR3JwYy5Nb2RlbC5Kb2JzYgZwcm90bzM="));
    // An empty array is passed because there are no imported files. The property names must follow
    // the field order declared in the descriptor.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.Jobs.CompanyAccessesConfigurationDto), global::Zenrinia.Grpc.Model.Jobs.CompanyAccessesConfigurationDto.Parser, new[]{ "Id", "IdDomain", "IdCompany", "TmcTerminalsOnRS485" }, null, null, null, null)
        }));
  }
  #endregion
}
#endregion

}

#endregion Designer generated code
