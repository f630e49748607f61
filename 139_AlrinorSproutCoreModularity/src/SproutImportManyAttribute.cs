/*
 * ImportMany attribute whose constructors chain: the parameterless and contract-type forms pass
 * null for the contract name.
 */
using System;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Core.Modularity
{
    [System.AttributeUsage(
        System.AttributeTargets.Field | System.AttributeTargets.Property | System.AttributeTargets.Parameter,
        AllowMultiple = false,
        Inherited = false)]
    public partial class SproutImportManyAttribute : ImportManyAttribute
    {
        public SproutImportManyAttribute()
            : this((string)null)
        {
        }

        /// <summary>
        /// This is the contract-type-only form, which the layer classes use with ISproutModule.
        /// </summary>
        public SproutImportManyAttribute(Type contractType)
            : this(null, contractType)
        {
        }

        public SproutImportManyAttribute(string contractName)
            : this(contractName, null)
        {
        }
    }
}
