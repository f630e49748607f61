/*
 * Immutable pair of namespace and name with value equality, usable as a dictionary key. ToString
 * gives "ns:name", or just the name when the namespace is null or empty.
 */
using System;
using System.Text;

namespace Telerik.Reporting.Xml
{
    internal class TypeName : IEquatable<TypeName>
    {
        private readonly string ns;
        private readonly string name;

        public string Namespace
        {
            get
            {
                return this.ns;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// A name alone gets an empty namespace.
        /// </summary>
        public TypeName(string name)
            : this(string.Empty, name)
        {
        }

        public TypeName(string ns, string name)
        {
            this.ns = ns;
            this.name = name;
        }

        public bool Equals(TypeName other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Null fields equal only null, so TypeName(null, "A") differs from TypeName("", "A")
            // even though both print as "A".
            return other != null && string.Equals(ns, other.ns) && string.Equals(this.name, other.name);
        }

        public override bool Equals(Object obj)
        {
            return Equals(obj as TypeName);
        }

        public override int GetHashCode()
        {
            // Multiply-and-add combination of both field hashes, with null fields contributing 0,
            // so equal instances hash alike.
            var hash = 17;
            hash = hash * 23 + (ns == null ? 0 : ns.GetHashCode());
            hash = hash * 23 + (name == null ? 0 : name.GetHashCode());
            return hash;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            if (!string.IsNullOrEmpty(this.ns))
            {
                sb.Append(this.ns);
                sb.Append(":");
            }

            sb.Append(this.name);
            return sb.ToString();
        }
    }
}
