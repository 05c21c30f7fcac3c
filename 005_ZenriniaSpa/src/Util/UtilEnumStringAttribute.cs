using System;
using System.Resources;

namespace Zenrinia.Spa.Util
{
    /// <summary>
    /// Gives an enum member its display text: StringValue itself, or the key of that text in
    /// resourceManager when one is set (read by EnumExtensions.GetString).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class UtilEnumStringAttribute : Attribute
    {
        public UtilEnumStringAttribute(string stringValue)
        {
            StringValue = stringValue;
        }

        public UtilEnumStringAttribute(string stringValue, Type resourceType)
        {
            StringValue = stringValue;
            resourceManager = new ResourceManager(resourceType);
        }

        public string StringValue { get; set; }

        public ResourceManager? resourceManager { get; }
    }
}
