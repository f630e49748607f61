/*
 * Metadata records for named objects, functions and function arguments, plus helpers that render a
 * function signature as text. FunctionDefinition ties a MethodInfo to its namespace, return type
 * and argument list, and FormatName joins the argument names, optionally prefixed by the
 * namespace.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;

namespace Telerik.Reporting.Expressions
{
    internal class DefinitionBase : IMetadata
    {
        public DefinitionBase()
        {
            // Definitions stay visible unless the flag is set to false after construction.
            this.IsVisible = true;
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Category { get; set; }

        public bool IsVisible { get; set; }
    }

    internal class ObjectDefinition : DefinitionBase, IObjectMetadata
    {
        public object Value { get; set; }
    }

    internal class FunctionDefinition : DefinitionBase, IFunctionMetadata
    {
        public string Namespace { get; set; }

        public MethodInfo MethodInfo { get; set; }

        public Type ReturnType { get; set; }

        public IFunctionArgumentMetadata[] Arguments { get; set; }

        public String[] Examples { get; set; }

        public static string FormatFullName(IFunctionMetadata f)
        {
            return FormatName(f, true);
        }

        public static string FormatShortName(IFunctionMetadata f)
        {
            return FormatName(f, false);
        }

        /// <summary>
        /// Example: namespace "Math", name "Max" and arguments a and b give "Math.Max(a, b)" in
        /// full form and "Max(a, b)" in short form; null Arguments yields empty parentheses.
        /// </summary>
        private static string FormatName(IFunctionMetadata f, bool fullName)
        {
            StringBuilder sb = new StringBuilder();
            if (fullName && !string.IsNullOrEmpty(f.Namespace))
            {
                sb.Append(f.Namespace);
                sb.Append(".");
            }
            sb.Append(f.Name);
            sb.Append("(");

            IFunctionArgumentMetadata[] args = f.Arguments;
            if (args != null)
            {
                int index = 0;

                foreach (var item in args)
                {
                    // A separator goes before every name except the first.
                    if (index > 0)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(item.Name);
                    ++index;
                }
            }

            sb.Append(")");
            return sb.ToString();
        }
    }

    internal class FunctionArgumentMetadata : IFunctionArgumentMetadata
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public Type Type { get; set; }
    }
}
