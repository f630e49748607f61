/*
 * Chains selectors so that a child's registrations take precedence and unmatched types fall back
 * up the parent chain. When objects are converted, both levels apply. Before serializing, the
 * parent converts first and the child converts the result; after deserializing, the child converts
 * first and the parent converts any non-null result.
 */
using System;

namespace Telerik.Reporting.Xml
{
    internal class SurrogateSelectorHierarchy : SurrogateSelector
    {
        private readonly SurrogateSelectorHierarchy parent;

        public SurrogateSelectorHierarchy(SurrogateSelectorHierarchy parent)
        {
            this.parent = parent;
        }

        public override ISerializationSurrogate GetSerializationSurrogate(Type t)
        {
            ISerializationSurrogate s = base.GetSerializationSurrogate(t);
            if (s != null)
            {
                return s;
            }

            // A null parent ends the chain.
            return this.parent == null ? null : this.parent.GetSerializationSurrogate(t);
        }

        public override ISerializationSurrogate GetDeserializationSurrogate(Type t)
        {
            ISerializationSurrogate s = base.GetDeserializationSurrogate(t);
            if (s != null)
            {
                return s;
            }

            return this.parent == null ? null : this.parent.GetDeserializationSurrogate(t);
        }

        public override object GetObjectToSerialize(object o)
        {
            object result = o;

            if (this.parent != null)
            {
                result = this.parent.GetObjectToSerialize(o);
            }

            return base.GetObjectToSerialize(result);
        }

        public override object GetDeserializedObject(object o)
        {
            object result = base.GetDeserializedObject(o);

            return result != null && this.parent != null ? this.parent.GetDeserializedObject(result) : result;
        }
    }
}
