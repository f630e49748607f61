/*
 * Holds the options for one serialization and a table of objects already written, so that later
 * encounters of an object can be emitted as its id instead of a full copy.
 */
using System.Web.Script.Serialization;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Data.Template.Json
{
    public sealed class JsonContext
    {
        private readonly IdentityDictionary<object, int> references = new IdentityDictionary<object, int>();

        public bool IncludeType { get; set; } = true;

        public bool StripTypeNames { get; set; } = true;

        public JavaScriptTypeResolver TypeResolver { get; } = new JsonTypeResolver();

        internal void Add(object obj, out int id)
        {
            // Ids count up from 1 in order of first write, so the third object added gets 3.
            id = references.Count + 1;
            references.Add(obj, id);
        }

        internal bool TryGetId(object obj, out int id)
        {
            return references.TryGetValue(obj, out id);
        }
    }
}
