namespace Alrinor.Sprout.Interactivity
{
    public sealed partial class SelectionOptions
    {
        /// <summary>
        /// Options with every flag off, zero depth and tolerance and no predicates.
        /// </summary>
        public SelectionOptions()
            : this(null)
        {
        }
    }
}
