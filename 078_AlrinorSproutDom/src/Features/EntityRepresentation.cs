namespace Alrinor.Sprout.Dom.Features
{
    using System;
    using System.Drawing;
    using Extensions;

    /// <summary>
    /// Entity representation with label, image and tooltip.
    /// </summary>
    public sealed class EntityRepresentation
    {
        public static readonly string DefaultImageKey = string.Empty;

        /// <summary>
        /// Shared placeholder that the private constructor alone can build. It is the only instance
        /// that can have an empty label, and its private setters keep it unchanged.
        /// </summary>
        public static readonly EntityRepresentation Undefined = new EntityRepresentation();

        private string imageKey;

        private string label;

        private string tooltip;

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityRepresentation"/> class.
        /// </summary>
        /// <param name="label">Label.</param>
        /// <param name="imageKey">Image Uri.</param>
        /// <param name="tooltip">Tooltip.</param>
        public EntityRepresentation(string label, string imageKey, string tooltip)
        {
            // An empty label is rejected just like a null one, so any publicly built instance
            // always has visible label text.
            if(label.IsNullOrEmpty())
            {
                throw new ArgumentNullException("label");
            }

            // An empty image key is allowed and equals DefaultImageKey, but null is not. The
            // tooltip alone may stay null.
            if(imageKey == null)
            {
                throw new ArgumentNullException("imageKey");
            }

            Label = label;
            ImageKey = imageKey;
            ToolTip = tooltip;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityRepresentation"/> class.
        /// </summary>
        /// <param name="label">Label.</param>
        /// <param name="imageKey">Image Uri.</param>
        public EntityRepresentation(string label, string imageKey)
            : this(label, imageKey, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityRepresentation"/> class with the default image key.
        /// </summary>
        /// <param name="label">Label.</param>
        public EntityRepresentation(string label)
            : this(label, DefaultImageKey, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityRepresentation"/> class.
        /// </summary>
        private EntityRepresentation()
        {
            // This path skips the constructor checks, so Undefined carries an empty label and the
            // default image key.
            Label = string.Empty;
            ImageKey = DefaultImageKey;
        }

        /// <summary>
        /// Gets the image key of the image.
        /// </summary>
        public string ImageKey
        {
            get
            {
                return imageKey;
            }

            private set
            {
                imageKey = value;
            }
        }

        /// <summary>
        /// Gets the label of the entity.
        /// </summary>
        public string Label
        {
            get
            {
                return label;
            }

            private set
            {
                label = value;
            }
        }

        /// <summary>
        /// Gets the tooltip of the entity.
        /// </summary>
        public string ToolTip
        {
            get
            {
                return tooltip;
            }

            private set
            {
                tooltip = value;
            }
        }
    }
}
