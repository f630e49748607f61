using System;
using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// Represents a selected frustum from viewpoint manager.
    /// </summary>
    public sealed class SelectedFrustum : IEquatable<SelectedFrustum>
    {
        #region member fields
        private readonly Frustum _frustum;
        private readonly bool _invertedSelection; 
        #endregion

        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedFrustum"/> class.
        /// </summary>
        /// <param name="frustum">The selected frustum from the Viewpoint Manager.</param>
        /// <param name="invertedSelection">Indicates if the Frustum should be inverted.</param>
        public SelectedFrustum(Frustum frustum, bool invertedSelection)
        {
            // The frustum is stored as given, with no null check. Both fields are readonly, so the
            // selection cannot be repointed after construction.
            this._frustum = frustum;
            this._invertedSelection = invertedSelection;
        }
        #endregion

        #region public properties

        /// <summary>
        /// Gets the frustum.
        /// </summary>
        public Frustum Frustum
        {
            get
            {
                return _frustum;
            }
        }

        /// <summary>
        /// Gets the indication if the frustum should be inverted.
        /// </summary>
        public bool InvertedSelection
        {
            get
            {
                return _invertedSelection;
            }
        }

        #endregion

        #region public methods

        /// <inheritdoc/>
        public bool Equals(SelectedFrustum other)
        {
            // Frustum.Equals is called on this instance's frustum, so this comparison needs a
            // frustum that was set in the constructor. A null other returns false, and the
            // inversion flag must match as well.
            return ((other != null) &&
                    (Frustum.Equals(other.Frustum)) &&
                    (InvertedSelection == other.InvertedSelection));
        } 
        #endregion
    }
}
