using System;
using System.Globalization;

namespace Telerik.Reporting
{
    /// <summary>
    /// Type mapping for comma-delimited-assembly-qualified-names that are represented as strings
    /// instead of explicitly loaded reflection elements such as <see cref="System.Type">type</see> or a <see cref="System.Reflection.Assembly"/>.
    /// <example>
    /// "dbName, PublicKeyToken=xyz"
    /// </example>
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class DataProviderAttribute : Attribute
    {
        private readonly string typeName;

        /// <summary>
        /// Gets the assembly qualified name of the type associated with this attribute
        /// </summary>
        public string TypeName
        {
            get { return typeName; }
        }

        /// <summary>
        /// Use of this parametrless constructor is equivalent to constructing the <see cref="DataProviderAttribute"/>
        /// with an empty type name.
        /// </summary>
        public DataProviderAttribute()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Constructs the attribute with the system type which might be loaded
        /// from the <see cref="System.Type.Assembly"/> which is presumed to be
        /// an external .Net assembly
        /// </summary>
        public DataProviderAttribute(Type type)
            : this(type.AssemblyQualifiedName)
        {
        }

        /// <summary>
        /// Constructs the attribute with the assembly-qualified type name which
        /// might specify external .Net assembly.
        /// </summary>
        public DataProviderAttribute(string typeName)
        {
            typeName.ToUpper(CultureInfo.InvariantCulture);
            // The name is kept exactly as passed. Equality and hashing therefore compare the
            // original spelling and casing.
            this.typeName = typeName;
        }

        /// <summary>
        /// Determines whether the attribue is equal to a speicifc object
        /// </summary>
        public override bool Equals(object obj)
        {
            var attr = obj as DataProviderAttribute;
            // Two attributes are equal only when their type names match exactly, with an ordinal
            // and case-sensitive comparison.
            return ((attr != null) && attr.TypeName == this.typeName);
        }

        /// <summary>
        /// Gets a hash-code for the attribute. The value of the hash
        /// code is equivalent for all atttributes with the same 
        /// <see cref="TypeName">typename</see>.
        /// </summary>
        public override int GetHashCode()
        {
            // This is consistent with Equals, because both use only the type name.
            return typeName.GetHashCode();
        }
    }
}
