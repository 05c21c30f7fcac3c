/*
 * Maps an enum value to display text through the UtilEnumStringAttribute on its member. GetString
 * returns the resource lookup of the attribute's string when a ResourceManager is attached, the
 * raw attribute string when none is, and the member name when there is no attribute. SetString
 * overwrites the attribute's string.
 */
using System;
using System.Reflection;
using System.Resources;

namespace Zenrinia.Spa.Util
{
    public static class EnumExtensions
    {
        public static string GetString(this Enum val)
        {
            FieldInfo info = val.GetType().GetField(val.ToString());
            object[] EnumAttributes = info.GetCustomAttributes(typeof(UtilEnumStringAttribute), false);
            if(EnumAttributes.Length > 0)
            {
                UtilEnumStringAttribute attribute = (UtilEnumStringAttribute)EnumAttributes[0];
                // With a ResourceManager, StringValue acts as a resource key looked up in the
                // current UI culture.
                if(attribute.resourceManager != null)
                {
                    return attribute.resourceManager.GetString(attribute.StringValue);
                }
                else
                {
                    return attribute.StringValue;
                }
            }
            else
            {
                return val.ToString();
            }
        }

        public static void SetString<T>(this Enum enumVal, string stringVal)
        {
            FieldInfo info = enumVal.GetType().GetField( enumVal.ToString());
            object[] EnumAttributes = info.GetCustomAttributes(typeof(UtilEnumStringAttribute), false);
            ((UtilEnumStringAttribute)EnumAttributes[0]).StringValue = stringVal;
        }
    }
}
