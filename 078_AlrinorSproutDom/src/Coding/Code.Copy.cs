namespace Alrinor.Sprout.Dom.Coding
{
    using Alrinor.Sprout.Utility;

    public sealed partial class Code
    {
        /// <summary>
        /// The copy that CreateWritableClone returns: a deep copy of the other's fields, writable.
        /// </summary>
        private Code(Code other)
        {
            CloneFactory.Default.CloneFrom(new CloningContext(), this, other);
        }
    }
}
