using System;
using System.ComponentModel;
using Caliburn.Micro;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.ComponentModel.ViewModels
{
    /// <summary>
    /// The base view model.
    /// </summary>
    public class BaseViewModel : PropertyChangedBase, IBaseViewModel, INotifyPropertyChanged, IContainsExtendedToolTip
    {
        private FastLazy<string> filterName;
        private string imageKey;
        private string name;
        private string originalToolTip;
        private IComparable sorting;
        private int sortingGroup;
        private string toolTip;

        private readonly DateTime dateTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseViewModel"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public BaseViewModel(string name)
        {
            this.imageKey = string.Empty;
            this.name = string.Empty;
            this.toolTip = string.Empty;
            // DateTime.MinValue marks that no sort date was given.
            this.dateTime = DateTime.MinValue;

            // Null names are rejected here, but the Name setter and UpdateRepresentation accept
            // null, which FilterName then returns as null.
            this.name = name ?? throw new ArgumentNullException(nameof(name));
            this.UpdateFilterName();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseViewModel"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="toolTip">The tool tip.</param>
        public BaseViewModel(string name, string toolTip)
            : this(name)
        {
            this.toolTip = toolTip ?? throw new ArgumentNullException(nameof(toolTip));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseViewModel"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="imageKey">The image key.</param>
        public BaseViewModel(string name, string toolTip, string imageKey)
            : this(name, toolTip)
        {
            this.imageKey = imageKey ?? throw new ArgumentNullException(nameof(imageKey));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseViewModel"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="imageKey">The image key.</param>
        /// <param name="dateTime">The date and time value used for sorting.</param>
        public BaseViewModel(string name, string toolTip, string imageKey, DateTime dateTime)
            : this(name, toolTip, imageKey)
        {
            this.dateTime = dateTime;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseViewModel"/> class.
        /// </summary>
        protected BaseViewModel()
        {
            this.imageKey = string.Empty;
            this.name = string.Empty;
            this.toolTip = string.Empty;
            // The protected constructor leaves the filter name unset, so FilterName returns null
            // until a name is assigned.
            this.dateTime = DateTime.MinValue;
        }

        /// <summary>
        /// Gets the date time.
        /// </summary>
        public virtual DateTime DateTime => this.dateTime;

        /// <summary>
        /// Gets the filter name.
        /// </summary>
        public virtual string FilterName
        {
            get
            {
                var lazy = this.filterName;
                return lazy?.Value;
            }
        }

        /// <summary>
        /// Gets or sets the image key.
        /// </summary>
        public string ImageKey
        {
            get
            {
                // An empty image key reads as null, so views can treat "no image" uniformly.
                return string.IsNullOrEmpty(this.imageKey) ? null : this.imageKey;
            }

            set
            {
                this.UpdateAndNotify(ref this.imageKey, value, "ImageKey");
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // A rename to an equal string does nothing, so OnNameChanged and notifications
                // fire only on a real change.
                if (string.Equals(this.name, value))
                {
                    return;
                }

                var oldName = this.name;
                this.name = value;
                // Only a natural-string sorting generated from the name is discarded; delegate or
                // custom sortings survive a rename.
                if (this.sorting is ViewModelNaturalStringSorting)
                {
                    this.sorting = null;
                }

                // The filter name is refreshed before OnNameChanged so overrides see the new
                // FilterName.
                this.UpdateFilterName();
                this.OnNameChanged(oldName, value);
                this.NotifyOfPropertyChange(nameof(this.Name));
                // Sorting is announced because its getter rebuilds the natural sorting from the
                // new name on next read.
                this.NotifyOfPropertyChange(nameof(this.Sorting));
            }
        }

        /// <summary>
        /// Gets or sets a comparable object that can be used to sort this instance.
        /// </summary>
        public IComparable Sorting
        {
            get
            {
                // The default sorting is built on demand from the current sorting group and name,
                // and cached until a rename or a group change clears it.
                if (this.sorting == null)
                {
                    if (this.name != null)
                    {
                        this.sorting = new ViewModelNaturalStringSorting(this.sortingGroup, this.name);
                    }
                }

                return this.sorting;
            }

            protected set
            {
                // A string is wrapped in natural-string sorting so text compares by natural order
                // rather than ordinal order.
                if (value is string text)
                {
                    this.sorting = new ViewModelNaturalStringSorting(text);
                    return;
                }

                this.sorting = value;
            }
        }

        /// <summary>
        /// Gets or sets the sorting group of this instance.
        /// </summary>
        public int SortingGroup
        {
            get
            {
                return this.sortingGroup;
            }

            set
            {
                this.sortingGroup = value;
                var s = this.sorting;
                // Clearing the cached sorting makes the next read rebuild it with the new group; a
                // full refresh is raised only if a sorting had already been created.
                this.sorting = null;
                if (s != null)
                {
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Gets or sets the tool tip.
        /// </summary>
        public string ToolTip
        {
            get
            {
                return this.toolTip;
            }

            set
            {
                // Any direct assignment discards the stored original, so a later extension builds
                // on this new tool tip rather than an older one.
                this.originalToolTip = null;

                if (string.Equals(this.toolTip, value))
                {
                    return;
                }

                this.toolTip = value;
                this.NotifyOfPropertyChange(nameof(this.ToolTip));
            }
        }

        /// <inheritdoc />
        void IContainsExtendedToolTip.ClearToolTipExtension()
        {
            // Restores the tool tip saved before the first extension, or keeps the current one if
            // none was saved, and always raises change notification.
            this.toolTip = this.originalToolTip ?? this.toolTip;

            this.originalToolTip = null;

            this.NotifyOfPropertyChange(nameof(this.ToolTip));
        }

        /// <inheritdoc />
        void IContainsExtendedToolTip.ExtendToolTip(string newToolTip)
        {
            // A null or empty extension acts as a request to clear the extension.
            if (string.IsNullOrEmpty(newToolTip))
            {
                ((IContainsExtendedToolTip)this).ClearToolTipExtension();
                return;
            }

            // The original is captured only on the first extension, so repeated extensions replace
            // the appended text instead of stacking it.
            if (this.originalToolTip == null)
            {
                this.originalToolTip = this.toolTip ?? string.Empty;
            }

            // With an empty original, the extension stands alone with no leading line break.
            this.toolTip = string.IsNullOrEmpty(this.originalToolTip) ? newToolTip : this.originalToolTip + Environment.NewLine + newToolTip;
            this.NotifyOfPropertyChange(nameof(this.ToolTip));
        }

        /// <summary>
        /// Creates a <see cref="ViewModelDelegateSorting{T}"/> that can be sorted.
        /// </summary>
        /// <param name="sortingFunction">The sorting function.</param>
        protected IComparable CreateSorting<T>(Func<T, int> sortingFunction)
            where T : BaseViewModel
        {
            // The cast throws InvalidCastException if this instance is not a T.
            return new ViewModelDelegateSorting<T>((T)this, sortingFunction);
        }

        /// <summary>
        /// Creates a <see cref="ViewModelNaturalStringSorting" /> that can be sorted.
        /// </summary>
        /// <param name="sortingValue">The sorting value.</param>
        /// <returns>A <see cref="ViewModelNaturalStringSorting" />.</returns>
        protected IComparable CreateSorting(string sortingValue)
        {
            return new ViewModelNaturalStringSorting(sortingValue);
        }

        /// <summary>
        /// Called when the name has changed.
        /// </summary>
        /// <param name="oldName">The old name.</param>
        /// <param name="newName">The new name.</param>
        protected virtual void OnNameChanged(string oldName, string newName)
        {
        }

        /// <summary>
        /// Sets the sorting.
        /// </summary>
        /// <typeparam name="T">The type of view model.</typeparam>
        /// <param name="sortingFunction">The sorting function.</param>
        protected void SetSorting<T>(Func<T, int> sortingFunction)
            where T : BaseViewModel
        {
            // Sets the backing field directly, so no change notification is raised for Sorting.
            this.sorting = this.CreateSorting(sortingFunction);
        }

        /// <summary>
        /// Updates a value.
        /// </summary>
        /// <typeparam name="T">The type of value.</typeparam>
        /// <param name="field">The field that should be updated.</param>
        /// <param name="value">The new value.</param>
        /// <param name="propertyName">The property name.</param>
        protected void UpdateAndNotify<T>(ref T field, T value, string propertyName)
        {
            if (Equals(field, value))
            {
                return;
            }

            field = value;
            this.NotifyOfPropertyChange(propertyName);
        }

        /// <summary>
        /// Updates the internal fields and properties.
        /// </summary>
        /// <param name="newName">The new name.</param>
        /// <param name="newImageKey">The new image key.</param>
        /// <param name="raiseEvents">
        /// A value indicating whether events should be raised.
        /// </param>
        protected void UpdateRepresentation(string newName, string newImageKey, bool raiseEvents)
        {
            if (raiseEvents)
            {
                this.Name = newName;
                this.ImageKey = newImageKey;
            }
            else
            {
                // The silent path bypasses notification and OnNameChanged, and leaves any cached
                // sorting built from the old name in place.
                this.name = newName;
                this.imageKey = newImageKey;
                this.UpdateFilterName();
            }
        }

        /// <summary>
        /// Updates the filter name.
        /// </summary>
        private void UpdateFilterName()
        {
            // The filter name is rebuilt lazily on first read, so repeated name changes cost only
            // a new wrapper until FilterName is requested.
            this.filterName = new FastLazy<string>(
                () =>
                {
                    var s = this.name;
                    if (s == null)
                    {
                        return null;
                    }

                    // A trailing bracket section is cut only when it spans more than nine
                    // characters from the '(' to the end, so short suffixes stay; "Item
                    // (abcdefghij)" becomes "Item", while "Item (ab)" stays whole before trimming.
                    var index = s.LastIndexOf('(');
                    if (index > -1)
                    {
                        if (s.Length - index > 9)
                        {
                            s = s.Substring(0, index);
                        }
                    }

                    // Everything from the first '{' onward is always dropped, after the bracket
                    // rule has run.
                    index = s.IndexOf("{", StringComparison.InvariantCulture);
                    if (index > -1)
                    {
                        s = s.Substring(0, index);
                    }

                    // Only one character after the "::" index is skipped, so "A::B" yields ":B";
                    // the check keeps a trailing "::" from being cut.
                    index = s.IndexOf("::", StringComparison.InvariantCulture);
                    if (index > -1)
                    {
                        if (s.Length > index + 1)
                        {
                            s = s.Substring(index + 1);
                        }
                    }

                    return s.Trim();
                });
        }
    }

    /// <summary>
    /// A base view model using a generic type parameter.
    /// </summary>
    public class BaseViewModel<T> : BaseViewModel, IBaseViewModel<T>
    {
        private readonly T value;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseViewModel{T}"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="name">The name.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="imageKey">The image key.</param>
        public BaseViewModel(T value, string name, string toolTip, string imageKey)
            : base(name, toolTip, imageKey)
        {
            this.value = value;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public T Value => this.value;
    }
}
