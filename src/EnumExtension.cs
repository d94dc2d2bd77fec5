/*
 * Returns the DescriptionAttribute text of an enum value. It returns null when the value has no
 * named member or the member lacks the attribute.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace SAP.VE.FileTransfer
{
    public static class EnumExtension
    {
        public static string GetDescription(this Enum value)
        {
            var enumType = value.GetType();
            // GetName returns null for a value that matches no member, for example
            // (LogSeverity)99.
            var enumName = Enum.GetName(enumType, value);
            if (enumName != null)
            {
                var field = enumType.GetField(enumName);
                if (field != null)
                {
                    var attribute = Attribute.GetCustomAttribute(field, typeof (DescriptionAttribute)) as DescriptionAttribute;
                    if (attribute != null)
                    {
                        return attribute.Description;
                    }
                }
            }
            return null;
        }
    }
}
