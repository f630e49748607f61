/*
 * Metadata attribute that gives a module class one name, which MEF publishes as export metadata
 * under the key Name.
 */
using System;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Core.Modularity
{
    [MetadataAttribute]
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false)]
    public sealed class NameAttribute : Attribute
    {
        private string name;

        /// <summary>
        /// The value is stored as given, with no check for null or empty.
        /// </summary>
        public NameAttribute(string name)
        {
            this.Name = name;
        }

        public string Name
        {
            get
            {
                return this.name;
            }

            private set
            {
                this.name = value;
            }
        }
    }
}
