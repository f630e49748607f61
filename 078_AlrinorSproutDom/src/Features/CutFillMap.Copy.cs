namespace Alrinor.Sprout.Dom.Features
{
    using Alrinor.Sprout.Utility;

    public sealed partial class CutFillMap
    {
        /// <summary>
        /// The copy that CreateWritableClone returns: a deep copy of the other's fields, writable.
        /// </summary>
        private CutFillMap(CutFillMap other)
        {
            CloneFactory.Default.CloneFrom(new CloningContext(), this, other);
        }
    }
}
