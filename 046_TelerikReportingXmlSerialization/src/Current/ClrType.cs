/*
 * Records a Type as its full name plus its assembly full name, so it can be written to XML and
 * later loaded again with Type.GetType.
 */
using System;
using System.ComponentModel; 

namespace Telerik.Reporting.XmlSerialization.Current
{
    class ClrType
    {
        readonly Type type;

        [DefaultValue(null)]
        public string FullName
        {
            get;
            set;
        }

        [DefaultValue(null)]
        public string Assembly
        {
            get;
            set;
        }

        /// <summary>
        /// Used when reading; FullName and Assembly are then filled in from the XML.
        /// </summary>
        public ClrType()
        {
        }

        public ClrType(Type type)
        {
            this.type = type;
            this.FullName = type.FullName;
            this.Assembly = type.Assembly.FullName;
        }
        
        private string GetAssemblyQualifiedName()
        {
            return this.FullName + ", " + Assembly;
        }

        /// <summary>
        /// Type.GetType with this overload returns null rather than throwing when the name cannot
        /// be resolved.
        /// </summary>
        public Type GetType()
        {
            return Type.GetType(GetAssemblyQualifiedName());
        }

        public override string ToString()
        {
            return this.type.ToString();
        }
    }
}
