using System;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using System.ComponentModel;
    using System.Linq;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;

    /// <summary>
    /// view Model
    /// </summary>
    public sealed class ImageGridViewModelBasic : PropertyChangedBaseWithErrorInfo, IEditableObject, IAutoEditElement
    {
        private readonly IImageNameValidator nameValidator;
        private DateTime dateTime;
        private string description;
        private int height;
        private Image image;
        private bool isEditing;
        private bool isGeoRerferenced;
        private string name;
        private ImageGeoreferencingOrigin origin;
        private string originalDescription;
        private string originalName;
        private int width;
        private bool startEditOnFirstColumn;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageGridViewModelBasic"/> class.
        /// </summary>
        /// <param name="image">The image that backs this view model.</param>
        /// <param name="validator">The validator for the new name.</param>
        public ImageGridViewModelBasic(Image image, IImageNameValidator validator)
        {
            this.SetImage(image);
            this.nameValidator = validator;
        }

        public event EventHandler BeginEditing;

        public event EventHandler Changed;

        public event EventHandler EndEditing;

        public DateTime DateTime
        {
            get { return this.dateTime; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                if (this.description == value)
                {
                    return;
                }

                this.description = value;
                this.NotifyOfPropertyChange("Description");
            }
        }

        public EnumViewModel GeoreferenceOrigin
        {
            get
            {
                // A new wrapper is created on every read.
                return new EnumViewModel(typeof(ImageGeoreferencingOrigin), this.origin);
            }
        }

        /// <summary>
        /// Gets the height from the data stored in the backing image.
        /// </summary>
        /// <value>The height.</value>
        public int Height
        {
            get { return this.height; }
        }

        /// <summary>
        /// Gets the underlying Image.
        /// </summary>
        /// <value>The image.</value>
        public Image Image
        {
            get { return this.image; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is geo referenced.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is geo referenced; otherwise, <c>false</c>.
        /// </value>
        public bool IsGeoreferenced
        {
            get { return this.isGeoRerferenced; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <remarks>This is the name of the image, and has nothing to do with the file name if the image is backed by a file.</remarks>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (string.Equals(this.name, value))
                {
                    return;
                }

                // Without a validator any name is accepted and no error is ever set.
                if (this.nameValidator == null)
                {
                    this.name = value;
                    this.NotifyOfPropertyChange("Name");
                    return;
                }

                // The error is recorded but the value is still stored, so an invalid name stays
                // visible for the user to correct. The validator receives this row, so it can
                // compare against other rows.
                this.SetError("Name", this.nameValidator.ValidateImageName(value, this));
                this.name = value;
                this.NotifyOfPropertyChange("Name");
            }
        }

        /// <summary>
        /// Gets the key to an image showing where this image was referenced from based on how it was either
        /// user image ref'ed or extracted from a marked up image.
        /// </summary>
        public string OriginImageKey
        {
            get
            {
                switch (this.origin)
                {
                    case ImageGeoreferencingOrigin.UserReferenced:
                        return "georeferenced";
                    case ImageGeoreferencingOrigin.Marked:
                        return "typed";
                    default:
                        // For None or any other origin value, a georeferenced image still shows
                        // the georeferenced key, and an image without georeferencing shows none.
                        return this.isGeoRerferenced ? "georeferenced" : null;
                }
            }
        }

        /// <summary>
        /// Gets the width from the data stored in the backing image.
        /// </summary>
        /// <value>The width.</value>
        public int Width
        {
            get { return this.width; }
        }

        bool IAutoEditElement.StartEditOnFirstColumnOnLoad
        {
            get { return this.startEditOnFirstColumn; }
            set { this.startEditOnFirstColumn = value; }
        }

        /// <summary>
        /// Commits any pending edits.
        /// </summary>
        public void Commit()
        {
            // Create a new image instance if necessary
            this.image = this.image.CloneIfReadOnly();

            this.image.Name = this.name;

            this.image.Description = this.description;
        }

        /// <summary>
        /// Updates the image.
        /// </summary>
        /// <param name="newImage">The new image.</param>
        public void UpdateImage(Image newImage)
        {
            this.SetImage(newImage);

            // Refresh notifies every property, because SetImage writes the fields directly without
            // notifications.
            this.Refresh();
        }

        /// <summary>
        /// Start editing.
        /// </summary>
        void IEditableObject.BeginEdit()
        {
            // A repeated BeginEdit keeps the values saved by the first call, so a cancel restores
            // the state from before the whole edit.
            if (this.isEditing)
            {
                return;
            }

            this.isEditing = true;
            this.originalName = this.Name;
            this.originalDescription = this.Description;
            var beginEditEvent = this.BeginEditing;
            if (beginEditEvent == null)
            {
                return;
            }

            beginEditEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// End editing but make no data changes.
        /// </summary>
        void IEditableObject.CancelEdit()
        {
            // The backing fields are restored directly, so the Name validator does not run and no
            // property change is raised; any error set for the edited name stays in place.
            this.name = this.originalName;
            this.description = this.originalDescription;
            this.isEditing = false;
            var endEditEvent = this.EndEditing;
            if (endEditEvent == null)
            {
                return;
            }

            endEditEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Commit any changes.
        /// </summary>
        void IEditableObject.EndEdit()
        {
            // EndEdit only raises events; the image itself changes only when Commit is called.
            this.isEditing = false;
            var endEditEvent = this.EndEditing;
            if (endEditEvent != null)
            {
                endEditEvent(this, EventArgs.Empty);
            }

            var changedEvent = this.Changed;
            if (changedEvent == null)
            {
                return;
            }

            changedEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Resets the data.
        /// </summary>
        private void Reset()
        {
            this.name = string.Empty;
            this.description = string.Empty;
            this.width = 0;
            this.height = 0;
            this.dateTime = DateTime.MinValue;
            this.isGeoRerferenced = false;
        }

        /// <summary>
        /// Sets the image.
        /// </summary>
        /// <param name="newImage">The new image.</param>
        private void SetImage(Image newImage)
        {
            // Reset runs first so that a null image leaves empty text, zero size and the minimum
            // date rather than values from the previous image.
            this.Reset();
            this.image = newImage;
            if (this.image == null)
            {
                return;
            }

            this.name = this.image.Name;
            this.description = this.image.Description;
            this.width = this.image.Width;
            this.height = this.image.Height;
            this.dateTime = this.image.DateTime;
            // The constructor parameter is named image, so it and this.image refer to the same
            // object here; the null check above guarantees it is non-null.
            this.isGeoRerferenced = image.IsGeoreferenced();
            if (!this.isGeoRerferenced)
            {
                this.origin = ImageGeoreferencingOrigin.None;
                return;
            }

            // A georeferenced image of another type keeps whatever origin was set before, because
            // Reset does not clear the origin.
            var georeferenced = this.image as GeoreferencedImage;
            if (georeferenced == null)
            {
                return;
            }

            var georeference = georeferenced.Transformation;
            // No control point pairs, or no transformation at all, means the georeference was
            // taken from markup, so the origin is Marked; one or more pairs means the user
            // referenced it.
            this.origin = georeference?.ControlPointPairs == null || georeference.ControlPointPairs.Count <= 0 ? ImageGeoreferencingOrigin.Marked : ImageGeoreferencingOrigin.UserReferenced;
        }
    }
}
