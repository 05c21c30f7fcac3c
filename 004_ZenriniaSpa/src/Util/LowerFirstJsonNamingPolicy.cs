/*
 * Defines a JSON naming policy that passes each property name to UtilFormat.ToLowerFirst. A single
 * shared instance is created in the static constructor, and the private constructor keeps other
 * code from creating more.
 */
using System.Text.Json;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Util;

public class LowerFirstJsonNamingPolicy : JsonNamingPolicy
{
    private static readonly LowerFirstJsonNamingPolicy _instance;

    static LowerFirstJsonNamingPolicy()
    {
        _instance = new LowerFirstJsonNamingPolicy();
    }

    private LowerFirstJsonNamingPolicy()
    {
    }

    public static LowerFirstJsonNamingPolicy Instance
    {
        get { return _instance; }
    }

    public override string ConvertName(string name)
    {
        return UtilFormat.ToLowerFirst(name);
    }
}
