/*
 * Metadata filter attribute for MEF imports that keeps only the exports whose metadata holds the
 * attribute's Key and Value.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Core.Modularity
{
    [System.AttributeUsage(System.AttributeTargets.Field | System.AttributeTargets.Property, AllowMultiple = true)]
    public sealed class MetadataContainsAttribute : MetadataFilterAttribute
    {
        public MetadataContainsAttribute(
            string key, object value)
            : base(
                key, value)
        {
        }

        public override IEnumerable<Export> GetFiltered(IEnumerable<Export> exports)
        {
            // Several of these can be stacked on one member, and each one narrows the output of
            // the one before it.
            return exports.Where(e => e.Metadata.Contains(this.Key, this.Value));
        }
    }
}
