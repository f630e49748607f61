/*
 * Import filter that drops each export whose metadata contains the configured key with the
 * configured value.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Core.Modularity
{
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field, AllowMultiple = true)]
    public sealed class MetadataContainsNotAttribute : MetadataFilterAttribute
    {
        public MetadataContainsNotAttribute(string key, object value)
            : base(key, value)
        {
        }

        public override IEnumerable<Export> GetFiltered(IEnumerable<Export> exports)
        {
            // Where is lazy, so the test runs again on each enumeration of the result. Contains is
            // an extension from Alrinor.Sprout.Extensions, negated here.
            return exports.Where(e => !e.Metadata.Contains(this.Key, this.Value));
        }
    }
}
