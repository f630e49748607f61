using Caliburn.Micro;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    /// <c>ViewModel</c> for the flyout information controller used with the 
    /// <see cref="IProjection" />  <c>CoordinateSystem</c> type.
    /// </summary>
    public sealed class ProjectionFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        #region Private

        /// <summary>
        /// The <see cref="IDocumentContext"/> for accessing document information.
        /// </summary>
        private readonly IDocumentContext documentContext;

        /// <summary>
        /// Projection of the coordinate system.
        /// </summary>
        private IProjection projection;
        
        #endregion

        /// <summary>
        /// Initializes a new instance showing <paramref name="projection"/>, with the units of the document.
        /// </summary>
        public ProjectionFlyoutViewModel(IProjection projection, IDocumentContext documentContext)
        {
            this.documentContext = documentContext;
            this.Update(projection);
        }

        /// <summary>
        /// Initializes a new instance showing the projection built from a name and its parameters (see Update), with the units of the document.
        /// </summary>
        public ProjectionFlyoutViewModel(string projectionName, IProjectionParam projectionParam, IDocumentContext documentContext)
        {
            this.documentContext = documentContext;
            this.Update(projectionName, projectionParam);
        }

        #region Publıc

        /// <summary>
        /// Gets the <see cref="Projection"/> this <see cref="ProjectionFlyoutViewModel"/> is managing.
        /// </summary>
        public IProjection Projection
        {
            get
            {
                return this.projection;
            }

            set
            {
                // An equal projection raises no notification, so calling Update again with the
                // same instance does not refresh the view.
                if (Equals(this.projection, value))
                {
                    return;
                }

                this.projection = value;
                this.NotifyOfPropertyChange("Projection");
            }
        }

        /// <summary>
        /// Gets the <see cref="IUnitSettings"/>.
        /// </summary>
        public IUnitSettings UnitSettings
        {
            get
            {
                // With no document context a new default UnitSettings is built on every read
                // instead of using the document's current settings.
                return this.documentContext == null ? 
                    new UnitSettings() : this.documentContext.UnitSettings.Current;      
            }
        }

        /// <summary>
        /// Update method for <see cref="ProjectionFlyoutViewModel"/>.
        /// </summary>
        /// <param name="newProjection">New <see cref="IProjection"/> to be managed.</param>
        public void Update(IProjection newProjection)
        {
            this.Projection = newProjection;
        }

        /// <summary>
        /// Update method for <see cref="ProjectionFlyoutViewModel"/>.
        /// </summary>
        /// <param name="projectionName">The name of the projection.</param>
        /// <param name="projectionParam">The <see cref="IProjectionParam"/> for <see cref="IProjection"/>.</param>
        public void Update(string projectionName, IProjectionParam projectionParam)
        {
            // A new Projection is built on every call from the name and parameters, so the
            // equality check in the setter sees a different object and the view is always
            // notified.
            var param = new Projection { Name = projectionName };
            // The parameters are assigned as given, so a null projectionParam yields a projection
            // with no parameters rather than an error.
            param.ProjectionParam = projectionParam;
            this.Projection = param;
        }

        /// <summary>
        /// Flyout controllers shall implement this method to hande to be invoked when flyout is closed.
        /// </summary>
        void IInfoFlyoutViewModel.OnClose()
        {
        }
        #endregion
    }
}
