/*
 * MEF import attribute whose constructors all lead to the two-argument one, which turns on
 * AllowDefault and AllowRecomposition.
 */
using System;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Core.Modularity
{
    [System.AttributeUsage(
        AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter,
        AllowMultiple = false,
        Inherited = false)]
    public class SproutImportAttribute : ImportAttribute
    {
        public SproutImportAttribute()
            : this((string)null)
        {
        }

        public SproutImportAttribute(Type contractType)
            : this(null, contractType)
        {
        }

        public SproutImportAttribute(string contractName)
            : this(contractName, null)
        {
        }

        public SproutImportAttribute(string contractName, Type contractType)
            : base(contractName, contractType)
        {
            // With AllowDefault, composition still succeeds when no export matches and leaves the
            // default value. AllowRecomposition lets the import be set again when the available
            // exports change.
            this.AllowDefault = true;
            this.AllowRecomposition = true;
        }
    }
}
