namespace Alrinor.Sprout.Utility.Collections
{
    using System;

    /// <summary>
    /// Maps objects of any type, told apart by reference, to values.
    /// </summary>
    [Serializable]
    public sealed class IdentityDictionary<TValue> : IdentityDictionary<object, TValue>
    {
    }
}
