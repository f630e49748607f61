using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// Represents an extension class exposed by the SelectionManager
    /// </summary>
    public sealed class GnssPositionSelectionExtension
    {
        #region private fields
        private IGNSSProcessingResult _gnssProcessingResult;
        private IGNSSPosition _gnssPosition;
        private IGNSSKernelResult _gnssKernelResult;
        private bool _isPositionGroup;
        #endregion

        #region public properties
        /// <summary>
        /// The GNSS processing result.
        /// </summary>
        public IGNSSProcessingResult GnssProcessingResult
        {
            get
            {
                return _gnssProcessingResult;
            }
            set
            {
                _gnssProcessingResult = value;
            }
        }

        /// <summary>
        /// The GNSS position
        /// </summary>
        public IGNSSPosition GnssPosition
        {
            get
            {
                return _gnssPosition;
            }
            set
            {
                _gnssPosition = value;
            }
        }

        /// <summary>
        /// The GNSS kernel result
        /// </summary>
        public IGNSSKernelResult GnssKernelResult
        {
            get
            {
                return _gnssKernelResult;
            }
            set
            {
                _gnssKernelResult = value;
            }
        }

        /// <summary>
        /// Indicates if the GNSS position belongs to a Position group.
        /// </summary>
        public bool IsPositionGroup
        {
            get
            {
                return _isPositionGroup;
            }
            set
            {
                _isPositionGroup = value;
            }
        }
        #endregion

        #region public methods


        /// <summary>
        /// Indicates if two instances of the GnssPositionSelectionExtension are to be treated as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var candidate = obj as GnssPositionSelectionExtension;
            // All three GNSS members must match through their metadata helpers, and the
            // position-group flag must match too. The same position is therefore unequal when one
            // selection marks it as part of a group and the other does not.
            return (candidate != null) &&
                    (GNSSProcessingResultMetadata.AreEqual(this.GnssProcessingResult, candidate.GnssProcessingResult)) &&
                    (GNSSPositionMetadata.AreEqual(this.GnssPosition, candidate.GnssPosition)) &&
                    (GNSSKernelResultMetadata.AreEqual(this.GnssKernelResult, candidate.GnssKernelResult)) &&
                    (this.IsPositionGroup == candidate.IsPositionGroup);
        }

        /// <summary>
        /// Gets the HashCode of the GnssPositionSelectionExtension instance
        /// </summary>
        public override int GetHashCode()
        {
            var result = 0;
            // A null member adds zero. Other members are weighted 17, 31 and 37, so moving a value
            // from one member to another usually changes the sum. Unless checked arithmetic is
            // enabled, the sum wraps on overflow.
            result += (this.GnssProcessingResult?.GetHashCode() * 17) ?? 0;
            result += (this.GnssPosition?.GetHashCode() * 31) ?? 0;
            result += (this.GnssKernelResult?.GetHashCode() * 37) ?? 0;
            // A boolean hashes to 1 for true and 0 for false, so this step adds either 41 or
            // nothing.
            result += this.IsPositionGroup.GetHashCode() * 41;
            return result;
        }

        #endregion
    }
}
