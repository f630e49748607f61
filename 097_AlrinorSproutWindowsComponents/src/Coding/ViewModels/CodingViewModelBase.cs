using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;

namespace Alrinor.Sprout.Windows.Components.Coding.ViewModels
{
    using System;
    

    /// <summary>
    /// Base class for coding items that can be expanded and edited.
    /// </summary>
    public abstract class CodingViewModelBase : PropertyChangedBaseWithErrorInfo, IAutoEditElement
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The item's name.</param>
        protected CodingViewModelBase(String name) : base(name)
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The item's name.</param>
        /// <param name="imageKey">The name of the item's image resource.</param>
        protected CodingViewModelBase(String name, String imageKey) : base(name, imageKey)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Raises a change notification only when the value actually changes, so bound tree views
        /// are not refreshed needlessly.
        /// </summary>
        public bool IsExpanded
        {
            get { return this.isExpanded; }
            set
            {
                if (this.isExpanded == value)
                {
                    return;
                }

                this.isExpanded = value;
                this.NotifyOfPropertyChange("IsExpanded");
            }
        }

        /// <summary>
        /// Unlike IsExpanded, setting this raises no change notification, so bindings pick up a new
        /// value only when they read it again.
        /// </summary>
        public bool StartEditOnFirstColumnOnLoad
        {
            get { return startEditOnFirstColumnOnLoad; }
            set { this.startEditOnFirstColumnOnLoad = value; }
        }

        #endregion Properties

        #region Fields

        private Boolean isExpanded;
        private bool startEditOnFirstColumnOnLoad;

        #endregion Fields
    }
}
