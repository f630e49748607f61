namespace Alrinor.Sprout.Windows.Components
{
    using System;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Configuration;

    /// <summary>
    /// Simple Info container class to build a LinkManager item list.
    /// It holds the registered display item and the item the display
    /// element was created from for real-time property changes 
    /// </summary>
    public sealed class ItemContainer
    {
        /// <summary>
        /// Header field 
        /// </summary>
        private readonly string header;

        /// <summary>
        /// Image key field
        /// </summary>
        private readonly string imageKey = Constants.DefaultImageKey;

        /// <summary>
        /// Item field 
        /// </summary>
        private readonly object item;

        /// <summary>
        /// Field to hold the initial display item
        /// </summary>
        private object displayItem;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="item">Item the display element was created from for real-time property changes</param>
        /// <param name="header">Header to use for the item</param>
        public ItemContainer(object item, string header)
        {
            // A null item is rejected because DisplayItem falls back to it and must not be null.
            if (item == null)
            {
                throw new ArgumentNullException(Constants.ArgumentNameItem);
            }

            // Items that provide metadata supply their own image key. All other items keep the
            // default image key.
            IMetadataProvider metadataProvider = item as IMetadataProvider;
            if (metadataProvider != null)
            {
                this.imageKey = metadataProvider.Representation().ImageKey;
            }

            this.item = item;
            // The header is not validated and may be null or empty.
            this.header = header;
        }

        /// <summary>
        /// Gets or sets the display item
        /// </summary>
        public object DisplayItem
        {
            get
            {
                // Until a display item is assigned, the original item is shown. Assigning null
                // brings back this fallback.
                return this.displayItem ?? this.item;
            }

            set
            {
                this.displayItem = value;
            }
        }

        /// <summary>
        /// Gets the Header 
        /// </summary>
        public string Header
        {
            get { return this.header; }
        }

        /// <summary>
        /// Gets the ImageKey
        /// </summary>
        public string ImageKey
        {
            get { return this.imageKey; }
        }

        /// <summary>
        /// Gets a value indicating whether the display item has been set
        /// </summary>
        public bool IsDisplayItemSet
        {
            // This is true only after a non-null display item is assigned. The getter alone cannot
            // tell, because it never returns null.
            get { return this.displayItem != null; }
        }

        /// <summary>
        /// Gets the Item
        /// </summary>
        public object Item
        {
            get { return this.item; }
        }
    }
}
