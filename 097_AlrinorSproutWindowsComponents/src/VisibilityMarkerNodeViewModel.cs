/*
 * Tree node view model that wraps a value view model and adds visibility-marker state: three
 * update flags, an exclusively-by-children flag and an optional object reference. Both
 * constructors switch the marker on and enable all three update flags; the first takes the object
 * reference, the second an id and leaves the reference null. The flags are plain stored values
 * with no checks or change notification here, so whatever acts on them reads them from outside.
 */
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.ComponentModel.ViewModels;

namespace Alrinor.Sprout.Windows.Components
{
    public class VisibilityMarkerNodeViewModel<T> : NodeViewModel<T>, IVisibilityMarkerNode where T : class,IBaseViewModel
    {
        #region Fields

        private bool canUpdate;

        private bool canUpdateChildren;

        private bool canUpdateParent;

        /// <summary>
        /// Fixed at construction; null when the id-based constructor is used.
        /// </summary>
        private readonly IObjectReference objectReference;

        /// <summary>
        /// Neither constructor sets this, so it starts false.
        /// </summary>
        private bool exclusivelyByChildren;

        #endregion

        #region Constructors

        public VisibilityMarkerNodeViewModel( T valueViewModel, IObjectReference objectReference, params string[] dataTemplateKeys )
            : base( valueViewModel, dataTemplateKeys )
        {
            this.canUpdate = true;
            this.canUpdateChildren = true;
            this.canUpdateParent = true;
            this.objectReference = objectReference;
            // ShowVisibilityMarker is set to true here, so each new node of this type starts with
            // its marker shown.
            this.ShowVisibilityMarker = true;
        }

        /// <summary>
        /// Passes an id to the base class instead of taking an object reference.
        /// </summary>
        public VisibilityMarkerNodeViewModel( string id, T valueViewModel, params string[] dataTemplateKeys )
            : base( id, valueViewModel, dataTemplateKeys )
        {
            this.canUpdate = true;
            this.canUpdateChildren = true;
            this.canUpdateParent = true;
            this.objectReference = null;
            this.ShowVisibilityMarker = true;
        }

        #endregion

        #region Properties

        public bool CanUpdate
        {
            get
            {
                return canUpdate;
            }
            set
            {
                canUpdate = value;
            }
        }

        public bool CanUpdateChildren
        {
            get
            {
                return canUpdateChildren;
            }
            set
            {
                canUpdateChildren = value;
            }
        }

        public bool CanUpdateParent
        {
            get
            {
                return canUpdateParent;
            }
            set
            {
                canUpdateParent = value;
            }
        }

        public IObjectReference ObjectReference
        {
            get
            {
                return objectReference;
            }
        }

        public bool ExclusivelyByChildren
        {
            get { return exclusivelyByChildren; }
            set { exclusivelyByChildren = value; }
        }

        #endregion
    }
}
