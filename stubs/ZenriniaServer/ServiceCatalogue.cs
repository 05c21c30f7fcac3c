// Stand-in for the Zenrinia back-end server (not part of this code): finds every gRPC service and message of the
// Zenrinia.Grpc assembly by reflection, so that whatever services the assembly holds are served without a line each.

using System.Reflection;
using Google.Protobuf.Reflection;
using Grpc.Core;

namespace ZenriniaServer;

/// <summary>
/// One rpc to serve: its service's full name (the gRPC path is /Service/Method), its name, its kind and the
/// descriptors of its request and response messages.
/// </summary>
public sealed record ServiceMethod(string ServiceName, string Name, MethodType Type, MessageDescriptor Input,
    MessageDescriptor Output);

/// <summary>
/// The services and messages of the gRPC assemblies: read from the file descriptors of the generated
/// <c>*Reflection</c> classes, and from generated client classes (<c>__ServiceName</c> and their static
/// <c>Method&lt;,&gt;</c> fields) whose file descriptor is not to be had.
/// </summary>
public sealed class ServiceCatalogue
{
    public const string GrpcAssemblyName = "Zenrinia.Grpc";

    private readonly Dictionary<string, ServiceMethod> _methods = new(StringComparer.Ordinal);
    private readonly Dictionary<string, MessageDescriptor> _messages = new(StringComparer.Ordinal);

    public ServiceCatalogue(IEnumerable<Assembly> assemblies)
    {
        var assemblyList = assemblies.ToList();
        var files = new HashSet<FileDescriptor>();
        foreach (var type in assemblyList.SelectMany(LoadableTypes))
        {
            if (ReadStatic(type, "Descriptor") is FileDescriptor file)
                AddFile(file, files);
            else if (ReadStatic(type, "Descriptor") is MessageDescriptor message)
                AddMessage(message);
        }

        foreach (var service in files.SelectMany(o => o.Services))
        foreach (var method in service.Methods)
            AddMethod(new ServiceMethod(service.FullName, method.Name, KindOf(method), method.InputType, method.OutputType));

        // Generated client classes of services whose file descriptor is not in the assembly.
        foreach (var type in assemblyList.SelectMany(LoadableTypes))
        {
            if (type.GetField("__ServiceName", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                    ?.GetValue(null) is not string serviceName)
                continue;
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (!field.FieldType.IsGenericType || field.FieldType.GetGenericTypeDefinition() != typeof(Method<,>))
                    continue;
                var method = (IMethod)field.GetValue(null)!;
                var arguments = field.FieldType.GetGenericArguments();
                if (ReadStatic(arguments[0], "Descriptor") is MessageDescriptor input
                    && ReadStatic(arguments[1], "Descriptor") is MessageDescriptor output)
                    AddMethod(new ServiceMethod(serviceName, method.Name, method.Type, input, output));
            }
        }
    }

    /// <summary>The Zenrinia.Grpc assembly, loaded by name since the server's code names none of its types.</summary>
    public static ServiceCatalogue FromGrpcAssembly() => new([Assembly.Load(new AssemblyName(GrpcAssemblyName))]);

    public IReadOnlyCollection<ServiceMethod> Methods => _methods.Values;

    public IReadOnlyDictionary<string, MessageDescriptor> Messages => _messages;

    private void AddMethod(ServiceMethod method)
    {
        _methods.TryAdd($"/{method.ServiceName}/{method.Name}", method);
        AddMessage(method.Input);
        AddMessage(method.Output);
    }

    private void AddFile(FileDescriptor file, HashSet<FileDescriptor> files)
    {
        if (!files.Add(file))
            return;
        foreach (var message in file.MessageTypes)
            AddMessage(message);
        foreach (var dependency in file.Dependencies)
            AddFile(dependency, files);
    }

    private void AddMessage(MessageDescriptor message)
    {
        if (!_messages.TryAdd(message.FullName, message))
            return;
        foreach (var nested in message.NestedTypes)
            AddMessage(nested);
    }

    private static MethodType KindOf(MethodDescriptor method) => (method.IsClientStreaming, method.IsServerStreaming) switch
    {
        (false, false) => MethodType.Unary,
        (false, true) => MethodType.ServerStreaming,
        (true, false) => MethodType.ClientStreaming,
        _ => MethodType.DuplexStreaming
    };

    /// <summary>A type's own public static property of that name, or null where it has none or it fails.</summary>
    private static object? ReadStatic(Type type, string name)
    {
        if (type.ContainsGenericParameters)
            return null;
        try
        {
            return type.GetProperty(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                ?.GetValue(null);
        }
        catch (TargetInvocationException)
        {
            return null;
        }
    }

    private static IEnumerable<Type> LoadableTypes(Assembly assembly)
    {
        try
        {
            return assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException e)
        {
            return e.Types.Where(o => o is not null)!;
        }
    }
}
