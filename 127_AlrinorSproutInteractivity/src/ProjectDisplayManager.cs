using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Interactivity
{
    using System;

    /// <summary>
    ///   The <see cref = "ProjectDisplayManager" /> holds the shared project <see cref = "ShapeManager" />.
    /// </summary>
    public sealed class ProjectDisplayManager : IDisposable
    {
        #region Static Fields

        /// <summary>
        /// The constructor is private, so this is the only instance, and every importer of
        /// ShapeManager shares its manager.
        /// </summary>
        private static readonly ProjectDisplayManager SingletonInstance = new ProjectDisplayManager();

        #endregion

        #region Fields

        private readonly ShapeManager shapeManager;

        private bool disposed;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///   Prevents a default instance of the <see cref = "ProjectDisplayManager" /> class from being created.
        /// </summary>
        private ProjectDisplayManager()
        {
            this.shapeManager = new ProjectShapeManager();
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///   Gets the shape manager.
        /// </summary>
        /// <value>The shape manager.</value>
        [SproutExport(typeof(ShapeManager))]
        public static ShapeManager ShapeManager
        {
            get
            {
                // This always returns the same instance, even after Dispose has run on it.
                return SingletonInstance.shapeManager;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///   Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Repeated calls return here, so the shared shape manager is disposed at most once.
            if (this.disposed)
            {
                return;
            }

            if (this.shapeManager != null)
            {
                this.shapeManager.Dispose();
            }

            // This is set only after disposal succeeds, so if the shape manager's Dispose throws,
            // a later call tries again.
            this.disposed = true;
        }

        #endregion
    }
}
