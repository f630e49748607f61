using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using MathNet.Numerics.LinearAlgebra.Double;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Pcl
{
    /// <summary>
    /// Hybrid streaming point cloud attribute filter to include or exclude points by CSSE flags and/or classification labels
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced), DataContract, Serializable]
    public sealed class HSPCAttributeFilter : IEquatable<HSPCAttributeFilter>
    {       
        /// <summary>
        /// The actual exclude csse flags
        /// </summary>
        [DataMember(Name = "ef")]
        private CSSEFlags excludeCsseFlags;

        /// <summary>
        /// The actual include csse flags
        /// </summary>
        [DataMember(Name = "if")]
        private CSSEFlags includeCsseFlags;

        /// <summary>
        /// The actual exclude labels
        /// </summary>
        [DataMember(Name = "el")]
        private bool[] excludeLabels;

        /// <summary>
        /// The actual included labels
        /// </summary>
        [DataMember(Name = "il")]
        private HashSet<int> includeLabels;

        /// <summary>
        /// Returns or sets the csse flags to be used to exclude certain points from beeing populated
        /// </summary>
        public CSSEFlags ExcludeCsseFlags
        {
            get { return excludeCsseFlags; }
            set { excludeCsseFlags = value; }
        }

        /// <summary>
        /// Returns or sets the csse flags to be used to include certain points to be populated
        /// </summary>
        public CSSEFlags IncludeCsseFlags
        {
            get { return includeCsseFlags; }
            set { includeCsseFlags = value; }
        }

        /// <summary>
        /// Returns or sets an array of labels where the index corresponds to the label value and true would exclude the label.
        /// </summary>
        public bool[] ExcludeLabels
        {
            get
            {
                return excludeLabels;
            }

            set
            {
                // At most 256 entries are allowed, one for each byte label value. Null clears the
                // exclusion.
                if ((null != value) && (value.Length > 256))
                {
                    throw new ArgumentException("Exclude label array length exceeded", "value");
                }

                excludeLabels = value;
            }
        }

        /// <summary>
        /// Returns or sets an optional include labels where only those specified will be included for population.
        /// </summary>
        public HashSet<int> IncludeLabels
        {
            get { return includeLabels; }
            set { includeLabels = value; }
        }

        //
        // object overrides 
        //

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object other)
        {
            var filter = other as HSPCAttributeFilter;
            return Equals(filter);
        }

        /// <summary>
        /// Determines whether the specified <see cref="HSPCAttributeFilter"/> is equal to this instance.
        /// </summary>
        /// <returns> <c>true</c> if the specified <see cref="HSPCAttributeFilter"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(HSPCAttributeFilter other)
        {
            if (ReferenceEquals(null, other))
            {
                GC.KeepAlive(this);
                return false;
            }

            if (ReferenceEquals(this, other))
                return true;

            // Label arrays are compared element by element, and include sets are compared as sets
            // regardless of order.
            var result = excludeCsseFlags == other.excludeCsseFlags &&
                         includeCsseFlags == other.includeCsseFlags &&
                         Sequence.ArrayEquals(excludeLabels, other.excludeLabels) &&
                         Sequence.ContainsEqualElements(includeLabels, other.includeLabels);
            
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the has code.
        /// </summary>
        /// <returns>The hash code for this filter.</returns>
        public sealed override int GetHashCode()
        {
            var result = this.excludeCsseFlags.GetHashCode();
            result = this.includeCsseFlags.GetHashCode() ^ (result * 397);
            // The include set uses an order-independent hash, so sets that are equal as sets hash
            // the same, matching Equals.
            result = Sequence.GetHashCode<bool>(this.excludeLabels) ^ (result * 397);
            result = Sequence.GetHashCode<int>(this.includeLabels) ^ (result * 397);  
            
            GC.KeepAlive(this);
            return result;
        }
    }
}
