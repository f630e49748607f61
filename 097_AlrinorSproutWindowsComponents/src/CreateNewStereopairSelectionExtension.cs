using Alrinor.Sprout.Dom.Imaging.Applications;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Holds a stereo pair selected for creation; two instances are equal if their stereo pairs are equal.
    /// </summary>
    public sealed class CreateNewStereopairSelectionExtension
    {
        #region Public Members

        public StereoPair StereoPair { get; set; }

        #endregion

        #region Object Overrides

        /// <summary>
        /// Determines whether the specified object holds a stereo pair equal to the one of this instance.
        /// </summary>
        /// <returns>
        /// True if the stereo pairs are equal; otherwise false.
        /// </returns>
        /// <param name="obj">The object to compare with this instance.</param>
        public override bool Equals(object obj)
        {
            // Rejects null and every other type; only another selection can be equal.
            if (!(obj is CreateNewStereopairSelectionExtension))
            {
                return false;
            }

            // Equality goes by the stereo pairs, not by reference, so two selections holding
            // matching pairs count as the same selection.
            return StereoPairMetadata.AreEqual(StereoPair, ((CreateNewStereopairSelectionExtension)obj).StereoPair);
        }

        /// <inheritdoc />
        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // A null StereoPair gives a null hash code, which becomes 0 below.
            var hashCode = this.StereoPair?.GetHashCode();
            if (hashCode == null)
            {
                return 0;
            }

            // The hash comes from StereoPair.GetHashCode, so it agrees with Equals only if pairs
            // that StereoPairMetadata.AreEqual treats as equal also share a hash code.
            return hashCode.Value;
        }

        #endregion
    }
}
