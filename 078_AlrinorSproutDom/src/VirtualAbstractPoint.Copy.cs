namespace Alrinor.Sprout.Dom
{
    using Alrinor.Sprout.Utility;

    public sealed partial class VirtualAbstractPoint
    {
        /// <summary>
        /// The copy that CreateWritableClone returns: a deep copy of the other's fields, writable.
        /// </summary>
        private VirtualAbstractPoint(VirtualAbstractPoint other)
        {
            CloneFactory.Default.CloneFrom(new CloningContext(), this, other);
        }
    }
}
