using Alrinor.Sprout.Dom;
using System;

namespace Alrinor.Sprout.Windows.Adjustment.ViewModels
{
    /// <summary>
    /// Represents a coordinate reference system for adjustment issues.
    /// </summary>
    public sealed class AdjustmentCoordinateSystemViewModel
    {
        private ICoordinateReferenceSystem crs;

        private string name;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustmentCoordinateSystemViewModel"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="crs">The crs.</param>
        public AdjustmentCoordinateSystemViewModel(string name, ICoordinateReferenceSystem crs)
        {
            // Both values are fixed once built, since the setters are private, so the hash code
            // stays stable while the instance sits in a hash table.
            this.Name = name;
            this.CRS = crs;
        }

        /// <summary>
        /// Gets the CRS.
        /// </summary>
        /// <value>
        /// The CRS.
        /// </value>
        public ICoordinateReferenceSystem CRS
        {
            get { return this.crs; }
            private set { this.crs = value; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return this.name; }
            private set { this.name = value; }
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />,
        ///	is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object other)
        {
            // Equality needs the exact runtime type plus equal name and CRS; the CRS is compared
            // through static object.Equals, so two null CRS values count as equal.
            return (
				other != null && 
				other.GetType() == typeof(AdjustmentCoordinateSystemViewModel) && 
				string.Equals(this.name, ((AdjustmentCoordinateSystemViewModel)other).name) &&
				Equals(this.crs, ((AdjustmentCoordinateSystemViewModel)other).crs));
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // Uses the same fields as Equals, so equal instances hash alike; a null name throws
            // here even though Equals accepts it, while a null CRS adds 0.
            return (700 ^ this.name.GetHashCode()) ^ (this.crs != null ? this.crs.GetHashCode() : 0);
        }
    }
}
