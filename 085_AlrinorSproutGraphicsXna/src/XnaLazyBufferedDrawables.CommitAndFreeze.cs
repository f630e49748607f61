namespace Alrinor.Sprout.Graphics.Xna {
    #region Namespaces

    using System.Linq;

    using Contracts;

    #endregion

    /// <summary>
    /// Supports the delayed selection/creation of <see cref="IXnaDrawable"/>
    /// objects.
    /// </summary>
    public sealed partial class XnaLazyBufferedDrawables<T> : XnaLazyDrawables<T>, IXnaBufferedDrawable where T : IXnaLazyBufferedDrawables {
        #region Public Properties

        /// <summary>
        /// Is this drawable dirty and needed to be updated?
        /// </summary>
        public bool IsDirty => this.Drawables.Any(x => x.IsDirty);

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Commits.
        /// </summary>
        public void Commit() {
            this.Drawables.ForEach(x => x.Commit());
        }

        /// <summary>
        /// Freezes the current state of this instance, this will cause
        /// that all future selector invocations will yield to same
        /// result.
        /// </summary>
        public void Freeze() {
            // Forcing the selection now fixes the result that later selector calls return.
            this.ForceSelection();
        }

        #endregion
    }
}
