using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// This event is raised when new shapes should be rendered, existing shapes should be updated, or shapes should be deleted.
    /// </summary>
    public sealed class ShapesRefreshedEventArgs : EventArgs
    {
        #region attributes declaration section

        /// <summary>
        /// Every list starts empty rather than null, so a handler can enumerate any of them
        /// whatever the Kind.
        /// </summary>
        private IEnumerable<LayeredStyledShape> _hiddenShapes = Enumerable.Empty<LayeredStyledShape>();
        private ShapesRefreshedKind _kind;
        private IEnumerable<LayeredStyledShape> _modifiedShapes = Enumerable.Empty<LayeredStyledShape>();
        private IEnumerable<LayeredStyledShape> _newShapes = Enumerable.Empty<LayeredStyledShape>();
        private IEnumerable<LayeredStyledShape> _removedShapes = Enumerable.Empty<LayeredStyledShape>();
        private IEnumerable<LayeredStyledShape> _shownShapes = Enumerable.Empty<LayeredStyledShape>();

        #endregion

        /// <summary>
        /// Builds an Update event from added, changed and removed shapes; the shown and hidden
        /// lists stay empty.
        /// </summary>
        internal ShapesRefreshedEventArgs( IEnumerable<LayeredStyledShape> newShapes, IEnumerable<LayeredStyledShape> modifiedShapes, IEnumerable<LayeredStyledShape> removedShapes )
        {
            // A null argument becomes an empty sequence. The sequences are stored as given and not
            // copied, so later changes to the source show through.
            _newShapes = newShapes ?? Enumerable.Empty<LayeredStyledShape>();
            _modifiedShapes = modifiedShapes ?? Enumerable.Empty<LayeredStyledShape>();
            _removedShapes = removedShapes ?? Enumerable.Empty<LayeredStyledShape>();
            // Kind tells a handler which group of lists carries data: Update for new, modified and
            // removed shapes.
            Kind = ShapesRefreshedKind.Update;
        }

        /// <summary>
        /// Builds a Visibility event; the new, modified and removed lists stay empty.
        /// </summary>
        internal ShapesRefreshedEventArgs( IEnumerable<LayeredStyledShape> shapesToShow, IEnumerable<LayeredStyledShape> shapesToHide )
        {
            _shownShapes = shapesToShow ?? Enumerable.Empty<LayeredStyledShape>();
            _hiddenShapes = shapesToHide ?? Enumerable.Empty<LayeredStyledShape>();
            // Visibility means only ShownShapes and HiddenShapes carry data.
            Kind = ShapesRefreshedKind.Visibility;
        }

        /// <summary>
        /// Gets the shapes that need to be hidden as a result of this event.
        /// </summary>
        public IEnumerable<LayeredStyledShape> HiddenShapes
        {
            get { return _hiddenShapes; }
            // Private setters keep each event fixed to what its constructor gave it.
            private set { _hiddenShapes = value; }
        }

        /// <summary>
        /// Gets the type of change that triggered the event.
        /// </summary>
        public ShapesRefreshedKind Kind
        {
            get { return _kind; }
            private set { _kind = value; }
        }

        /// <summary>
        /// Gets the shapes that have been modified and need to be updated.
        /// </summary>
        public IEnumerable<LayeredStyledShape> ModifiedShapes
        {
            get { return _modifiedShapes; }
            private set { _modifiedShapes = value; }
        }

        /// <summary>
        /// Gets the new shapes that have been added and need to be rendered.
        /// </summary>
        public IEnumerable<LayeredStyledShape> NewShapes
        {
            get { return _newShapes; }
            private set { _newShapes = value; }
        }

        /// <summary>
        /// Gets the shapes that have been removed and need to be deleted.
        /// </summary>
        public IEnumerable<LayeredStyledShape> RemovedShapes
        {
            get { return _removedShapes; }
            private set { _removedShapes = value; }
        }

        /// <summary>
        /// Gets the shapes that need to be shown as a result of this event.
        /// </summary>
        public IEnumerable<LayeredStyledShape> ShownShapes
        {
            get { return _shownShapes; }
            private set { _shownShapes = value; }
        }
    }
}
