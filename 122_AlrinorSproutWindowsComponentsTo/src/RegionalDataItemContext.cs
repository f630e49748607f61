namespace Alrinor.Sprout.Windows.Components.Tools
{
    using System;

    using Alrinor.Sprout.Service.Localization.Contracts.Models;

    /// <summary>
    /// Context to provide more information related to data items from regional bundle.
    /// </summary>
    public class RegionalDataItemContext
    {
        /// <summary>
        /// The bundle id.
        /// </summary>
        private readonly int bundleId;

        /// <summary>
        /// The data item.
        /// </summary>
        private readonly DataItem dataItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegionalDataItemContext"/> class.
        /// </summary>
        /// <param name="bundleId">
        /// The bundle id.
        /// </param>
        /// <param name="dataItem">
        /// The data item.
        /// </param>
        public RegionalDataItemContext(int bundleId, DataItem dataItem)
        {
            // The bundle id is taken as given; any int value, including zero or a negative one, is
            // accepted.
            this.bundleId = bundleId;
            // Only the data item is checked for null, and an instance cannot exist without one.
            if (dataItem == null)
            {
                throw new ArgumentNullException("dataItem");
            }

            this.dataItem = dataItem;
        }

        /// <summary>
        /// Gets the bundle id.
        /// </summary>
        /// <value>
        /// The bundle id.
        /// </value>
        public int BundleId
        {
            get
            {
                return this.bundleId;
            }
        }

        /// <summary>
        /// Gets the data item.
        /// </summary>
        /// <value>
        /// The data item.
        /// </value>
        public DataItem DataItem
        {
            get
            {
                return this.dataItem;
            }
        }
    }
}
