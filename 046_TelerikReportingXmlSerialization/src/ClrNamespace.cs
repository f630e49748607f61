/*
 * Maps a CLR namespace plus its assembly to an XML namespace string of the form
 * "clr-namespace:{ns};assembly:{assembly}", and maps such a string back. Parse reads that string
 * into an instance. GetAssemblyQualifiedTypeName and GetType then build "ns.name,assembly" to load
 * a type from it. The assembly that holds string is the default, and it maps to an empty XML
 * namespace in both directions.
 */
using System;

namespace Telerik.Reporting.XmlSerialization
{
    class ClrNamespace
    {
		/// <summary>
		/// Must stay declared before mscorlibName: static fields initialize in textual order, and
		/// mscorlibName reads this instance.
		/// </summary>
		static readonly ClrNamespace mscorlibNs = new ClrNamespace(typeof(string));
		static readonly string mscorlibName = mscorlibNs.AssemblyName;
		static readonly string xmlnsTemplate = "clr-namespace:{0};assembly:{1}";

        string AssemblyName { get; set; }
        string Namespace { get; set; }

        public ClrNamespace(Type type)
        {
            if (null == type)
            {
                throw new ArgumentNullException("type");
            }

			this.AssemblyName = type.Assembly.FullName;
			this.Namespace = type.Namespace;
        }

        public ClrNamespace(string clrNamespace, string assemblyName)
        {
            if (clrNamespace == null)
            {
                throw new ArgumentNullException("clrNamespace");
            }

            // A null or empty assembly name falls back to the assembly that holds string.
            this.AssemblyName = string.IsNullOrEmpty(assemblyName) ? mscorlibName : assemblyName;
            this.Namespace = clrNamespace;
        }

        public string ToXmlNamespace()
        {
            // Types in the default assembly get "", which Parse turns back into the default
            // instance.
            if (string.CompareOrdinal(mscorlibName, AssemblyName) == 0)
            {
                return "";
            }

            return string.Format(xmlnsTemplate, Namespace, AssemblyName);
        }

        public Type GetType(string name)
        {
            string assemblyQualifiedTypeName = GetAssemblyQualifiedTypeName(name);

            Type type = Type.GetType(assemblyQualifiedTypeName);
            return type;
        }

        public string GetAssemblyQualifiedTypeName(string name)
        {
            // Example: Namespace "Foo.Bar", name "Baz" and assembly "MyLib" give
            // "Foo.Bar.Baz,MyLib".
            return string.Format("{0}.{1},{2}", Namespace, name, AssemblyName);
        }

        public static ClrNamespace Parse(string xmlNamespace)
        {
            string[] tokens = xmlNamespace.Split(';');

            // Input with fewer than two ';'-separated parts, including "", is read as the default
            // namespace.
            if (tokens.Length < 2)
            {
                return mscorlibNs;
            }

            // Each part's value is element 1 of its ':' split, so
            // "clr-namespace:Foo.Bar;assembly:MyLib" gives "Foo.Bar" and "MyLib".
            string ns = GetToken(tokens[0], 1);
            string assmName = GetToken(tokens[1], 1);

            ClrNamespace clrNamespace = new ClrNamespace(ns, assmName);
            return clrNamespace;
        }

        static string GetToken(string name, int token)
        {
            string[] tokens = name.Split(':');

            string result = tokens[token];

            return result;
        }

        public override string ToString()
        {
            return string.Format(xmlnsTemplate, Namespace, AssemblyName);
        }
    }
}
