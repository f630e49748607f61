using System;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Surfaces
{
    /// <summary>
    ///   ViewModel to expose a surface in a grid view.
    ///   The Real View Model remaining in SurfacesViewModel, is the only Surface that
    ///   hosts the instance of the surface there is no need for notifying the view about all
    ///   the properties of this class. This is done for the details view.
    /// </summary>
    internal sealed partial class SurfaceGridViewModel : DomainItemViewModel<Surface>
    {
        private DateTime dateTime;
        private Surface surface;

        #region Public Properties

        /// <summary>
        ///   Get Surface Area
        /// </summary>
        public double Area => ExtendedSurface.Area;

        public double Area2D => ExtendedSurface.Area2D;

        /// <summary>
        /// The date is cached when the domain object is replaced, so it tracks the surface passed
        /// to the latest replacement rather than being read live.
        /// </summary>
        public override DateTime DateTime => dateTime;

        /// <summary>
        /// Every surface metric below reads through this cast, so Extended must hold an
        /// ExtendedSurface or each getter throws InvalidCastException.
        /// </summary>
        public ExtendedSurface ExtendedSurface => (ExtendedSurface)Extended;

        public int FaceCount => ExtendedSurface.FaceCount;

        /// <summary>
        ///   Surface Perimeter
        /// </summary>
        public double Perimeter => ExtendedSurface.Perimeter;

        public double Perimeter2D => ExtendedSurface.Perimeter2D;

        /// <summary>
        ///   Surface VertexCount
        /// </summary>
        public int VertexCount => ExtendedSurface.VertexCount;

        #endregion Public Properties

        #region Public methods

        public void UpdateSurface(Surface newSurface)
        {
            if (newSurface == null)
            {
                throw new ArgumentNullException(nameof(newSurface));
            }

            // Null is rejected here because Representation() is called on the argument before the
            // base class sees it.
            ReplaceDomainObject(newSurface, newSurface.Representation());
        }

        #endregion Public methods

        #region Protected methods

        [SuppressMessage(
          "StyleCop.CSharp.ReadabilityRules",
          "SA1114:ParameterListMustFollowDeclaration",
          Justification = "Reviewed. Suppression is OK here.")]
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The cached surface and date are set before the base call so that anything the base
            // raises already sees the new values.
            SetSurface((Surface)newObject);
            base.OnReplaceDomainObject(oldObject, newObject);
        }

        #endregion Protected methods

        #region Private methods

        /// <summary>
        /// Assumes a non-null surface; a null reaches the DateTime read and throws
        /// NullReferenceException.
        /// </summary>
        private void SetSurface(Surface newSurface)
        {
            surface = newSurface;
            dateTime = surface.DateTime;
        }

        #endregion Private methods
    }
}
