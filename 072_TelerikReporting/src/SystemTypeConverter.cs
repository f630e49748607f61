/*
 * Converts between Type objects and strings for property editing, using TypeHelper in both
 * directions. Types from the core library or this assembly are written by full name alone, and
 * others as "FullName, AssemblyName". Reading tries Type.GetType first, then searches the loaded
 * assemblies by simple name, and a string that resolves to nothing becomes null.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Telerik.Reporting
{
	internal class SystemTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (typeof(string) == sourceType)
				return true;
			return base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (typeof(string) == destinationType)
				return true;
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				return TypeHelper.ResolveType((string)value);
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (value is Type && typeof(string) == destinationType)
			{
                return TypeHelper.GetTypeName((Type)value);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
    }

    internal static class TypeHelper
    {
        static readonly string mscorlibAsm = typeof(object).Assembly.GetName().Name;
        static readonly string currentAsm = typeof(TypeHelper).Assembly.GetName().Name;

        public static Type ResolveType(string s)
        {
            // Type.GetType handles plain full names found in the core library or the calling
            // assembly, and assembly-qualified names it can load; only a failure falls through to
            // the manual search.
            Type result = Type.GetType(s);
            if (result != null)
            {
                return result;
            }

            // Only a "type, assembly" pair is handled. For example, "Ns.Foo, Lib" gives typeName
            // "Ns.Foo" and asmName "Lib", while a string with version or other parts splits into
            // more pieces and ends as null.
            string[] typeAndAsm = s.Split(',');
            if(typeAndAsm.Length==2)
            {
                string typeName=typeAndAsm[0].Trim();
                string asmName = typeAndAsm[1].Trim();

                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (asm.GetName().Name == asmName)
                    {
                        // The first loaded assembly with that simple name decides; if it lacks the
                        // type, GetType returns null without trying other assemblies.
                        return asm.GetType(typeName);
                    }
                }
            }
            return null;
        }

        public static string GetTypeName(Type t)
        {
            Assembly asm = t.Assembly;
            string name = asm.GetName().Name;
            if (name == mscorlibAsm || name == currentAsm)
            {
                return t.FullName;
            }
            return string.Format("{0}, {1}", t.FullName, name);
        }
    }
}
