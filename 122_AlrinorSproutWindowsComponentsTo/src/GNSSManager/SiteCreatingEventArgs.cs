namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager
{
    using System;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry.Contracts;

    /// <summary>
    /// Provides a class for representing the event data for site creating events.
    /// </summary>
    public sealed class SiteCreatingEventArgs : EventArgs
    {
        /// <summary>
        /// Indicates whether the site is finalized.
        /// </summary>
        private bool isFinalized;

        /// <summary>
        /// The initial shape shape.
        /// </summary>
        private IShape initialShape;

        /// <summary>
        /// The created site.
        /// </summary>
        private ISite createdSite;

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteCreatingEventArgs"/> class.
        /// </summary>
        /// <param name="site">The created site set.</param>
        /// <param name="shape">The initial shape.</param>
        /// <param name="isFinalized">Flag indicating whether the site is finalized.</param>
        public SiteCreatingEventArgs(ISite site, IShape shape, bool isFinalized)
        {
            // Shape may differ from the site's own shape, for example while the site is still
            // being drawn.
            this.Site = site;
            this.Shape = shape;
            this.IsFinalized = isFinalized;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteCreatingEventArgs"/> class.
        /// </summary>
        /// <param name="site">The created site set.</param>
        /// <param name="isFinalized">Flag indicating whether the site is finalized.</param>
        public SiteCreatingEventArgs(ISite site, bool isFinalized)
        {
            this.Site = site;
            // Reads site.Shape, so this overload needs a non-null site.
            this.Shape = site.Shape;
            this.IsFinalized = isFinalized;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is finalized.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is finalized; otherwise, <c>false</c>.
        /// </value>
        public bool IsFinalized
        {
            get { return this.isFinalized; }

            // Private setters make the event data fixed once constructed; handlers can read it but
            // not alter it.
            private set { this.isFinalized = value; }
        }

        /// <summary>
        /// Gets the startup shape.
        /// </summary>
        /// <value>
        /// The initial shape.
        /// </value>
        public IShape Shape
        {
            get { return this.initialShape; }

            private set { this.initialShape = value; }
        }

        /// <summary>
        /// Gets the site.
        /// </summary>
        /// <value>
        /// The site.
        /// </value>
        public ISite Site
        {
            get { return this.createdSite; }

            // The site is stored as passed; this class does not check it for null.
            private set { this.createdSite = value; }
        }
    }
}
