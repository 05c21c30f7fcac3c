/*
 * Builds the protobuf file descriptor for the company asset message once per process. It decodes
 * an embedded serialized descriptor and links it to the well-known wrappers descriptor. The static
 * constructor runs before the first member access, so the read-only Descriptor property never
 * returns an unset value.
 */
using System;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;

namespace Zenrinia.Grpc.Model.HR;

public static class CompanyAssetReflection
{
    private static FileDescriptor descriptor;

    public static FileDescriptor Descriptor
    {
        get { return descriptor; }
    }

    static CompanyAssetReflection()
    {
        // The Base64 chunks are joined and then decoded into serialized descriptor bytes.
        byte[] descriptorData = Convert.FromBase64String(string.Concat(
            "CiNQcm90b3MvSFIvTW9kZWwvY29tcGFueV9hc3NldC5wcm90bxoeZ29vZ2xl",
            "L3Byb3RvYnVmL3dyYXBwZXJzLnByb3RvIqgBCg9Db21wYW55QXNzZXREdG8S",
            "DAoEY29kZRgBIAEoCRIKCgJpZBgCIAEoAxIRCglpZENvbXBhbnkYAyABKAMS",
            "EAoIaWREb21haW4YBCABKAMSNwoSaWRBc3NpZ25lZEVtcGxveWVlGAUgASgL",
            "MhsuZ29vZ2xlLnByb3RvYnVmLkludDY0VmFsdWUSDAoEbmFtZRgGIAEoCRIP",
            "CgdyZW1hcmtzGAcgASgJQhiqAhVUZW1wb3JhLkdycGMuTW9kZWwuSFJiBnBy",
            "b3RvMw=="));
        // The wrappers descriptor is passed as a dependency that the embedded data is resolved
        // against. The seven property names bind, in order, to CompanyAssetDto properties for
        // reflection, alongside its Parser.
        descriptor = FileDescriptor.FromGeneratedCode(descriptorData,
            new FileDescriptor[] { WrappersReflection.Descriptor },
            new GeneratedClrTypeInfo(null, null, new GeneratedClrTypeInfo[]
            {
                new GeneratedClrTypeInfo(typeof(CompanyAssetDto), CompanyAssetDto.Parser,
                    new[] { "Code", "Id", "IdCompany", "IdDomain", "IdAssignedEmployee", "Name", "Remarks" },
                    null, null, null, null)
            }));
    }
}
