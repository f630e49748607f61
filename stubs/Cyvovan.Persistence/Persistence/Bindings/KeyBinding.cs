// Stand-in for the Cyvovan.Persistence key binding given by a member of the entity type.
using System;

namespace Cyvovan.Persistence.Bindings
{
    public sealed class KeyBinding<T> : IKeyBinding
    {
        readonly Func<T, object> key;

        public KeyBinding(Func<T, object> key)
        {
            this.key = key ?? throw new ArgumentNullException(nameof(key));
        }

        public object GetKey(object entity)
        {
            return this.key((T)entity);
        }
    }
}
