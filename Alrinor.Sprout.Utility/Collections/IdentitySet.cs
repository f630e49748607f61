namespace Alrinor.Sprout.Utility.Collections
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A set of arbitrary objects told apart by reference.
    /// </summary>
    [Serializable]
    public sealed class IdentitySet : IdentitySet<object>
    {
        public IdentitySet()
        {
        }

        public IdentitySet(IEnumerable<object> items)
            : base(items)
        {
        }
    }
}
