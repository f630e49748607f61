/*
 * Describes an enum type as an ObjectDefinition in the "Reporting Constants" category. Its Value
 * is a ValueObject holding one ObjectDefinition for each member name. Descriptions come from
 * DescriptionAttribute and fall back to the type or member name. A member is hidden when it is
 * marked Browsable(false) or Obsolete. A null or non-enum type is written to the trace output and
 * yields null instead of throwing.
 */
using System;
using Telerik.Reporting.Expressions;
using System.ComponentModel;
using System.Reflection;
using System.Diagnostics;

namespace Telerik.Reporting.Expressions
{
    internal static class EnumContextManager
    {
        private const string EnumsCategory = "Reporting Constants";

        /// <summary>
        /// Returns null, and never throws, for a null type or a type that is not an enum.
        /// </summary>
        public static ObjectDefinition GetItem(Type enumType)
        {
            if ( null != enumType)
            {
                if (enumType.IsEnum)
                {
                    return new ObjectDefinition()
                               {
                                   Category = EnumsCategory,
                                   Name = enumType.Name,
                                   Description = GetEnumDescription(enumType),
                                   Value = GetEnumOptions(enumType)
                               };
                }
                else
                {
                    Trace.WriteLine(String.Format("The type {0} is not an enumeration", enumType));
                }
            }
            else
            {
                Trace.WriteLine(String.Format("NULL is not a valid enumeration type."));
            }

            return null;            
        }

        private static ValueObject GetEnumOptions(Type enumType)
        {
            ValueObject options = new ValueObject();

            // Each name from Enum.GetNames gets its own entry, even when several names share one
            // underlying value. The entry's Category is the enum's name.
            foreach (string optionName in Enum.GetNames(enumType))
            {
                options.Register(new ObjectDefinition()
                                   {
                                       Category = enumType.Name,
                                       Name = optionName,
                                       Description = GetOptionDescription(enumType, optionName),
                                       Value = Enum.Parse(enumType, optionName, true),
                                       IsVisible = ShouldDisplay(enumType, optionName)
                                   });
            }

            return options;
        }

        private static string GetEnumDescription(Type enumType)
        {
            // Passing inherit=false reads only attributes declared directly on the type.
            object[] attributes = enumType.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

            if(null != attributes && attributes.Length > 0 )
            {
                // Only the first DescriptionAttribute found is used.
                return ( attributes[0] as DescriptionAttribute).Description;
            }
            else
            {
                return enumType.Name;
            }
        }

        private static string GetOptionDescription(Type enumType, string optionName)
        {
            // The name comes from Enum.GetNames, so it matches a public static field of the enum.
            FieldInfo info = enumType.GetField(optionName);

            object[] attributes = (DescriptionAttribute[])info.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

            if (null != attributes && attributes.Length > 0)
            {
                return ( attributes[0] as DescriptionAttribute).Description;
            }
            else
            {
                return optionName;
            }
        }

        private static bool ShouldDisplay(Type enumType, string optionName)
        {
            if (null != optionName)
            {
                FieldInfo info = enumType.GetField(optionName);
                object[] attributes = (BrowsableAttribute[])info.GetCustomAttributes(typeof(BrowsableAttribute), false);

                // Any Browsable(false) hides the member. Browsable(true) gives no decision, so the
                // check moves on to Obsolete.
                foreach(BrowsableAttribute attr in attributes)
                {
                    if (false == attr.Browsable)
                        return attr.Browsable;
                }

                attributes = (ObsoleteAttribute[])info.GetCustomAttributes(typeof(ObsoleteAttribute), false);

                // The member is visible only when it carries no ObsoleteAttribute.
                return attributes == null || attributes.Length == 0;
            }
            // A null name is never displayed.
            return false;
        }
    }
}
