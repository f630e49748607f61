using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Pcl
{
    /// <summary>
    /// Regional sub sampling filter for selective loading of HSPC tree nodes
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced), DataContract, Serializable, SuppressMessage("StyleCop.CSharp.DocumentationRules", "*:*", Justification = "Reviewed.")]
    public sealed class PointCloudRegionFilter : RegionFilter, IEquatable<PointCloudRegionFilter>
    {
        /// <summary>
        /// The actual attribute filter
        /// </summary>
        [DataMember(Name = "af")]
        private HSPCAttributeFilter attributeFilter;

        /// <summary>
        /// The geometric or attribute filter flag
        /// </summary>
        [DataMember(Name = "goaf")]
        private bool geometricOrAttributeFilter;

        /// <summary>
        /// Gets or sets the attribute filter.
        /// </summary>
        /// <value>
        /// The attribute filter.
        /// </value>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Reviewed.")]
        public HSPCAttributeFilter AttributeFilter
        {
            get { return attributeFilter; }
            set { attributeFilter = value; }
        }

        /// <summary>
        /// Gets or sets the geometric or attribute filter.
        /// </summary>
        /// <value>
        /// The geometric or attribute filter.
        /// </value>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Reviewed.")]
        public bool GeometricOrAttributeFilter
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.geometricOrAttributeFilter; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.geometricOrAttributeFilter = value; }
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        [SuppressMessage("VisualStudio.Analyzers.Microsoft.VisualStudio.RuleSets.CodeQuality", "ARG:AvoidOverloadingMethodParameterRule", Justification = "Reviewed.")]
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object other)
        {
            // Any other type, or null, compares as unequal.
            return this.Equals(other as PointCloudRegionFilter);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="T:System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="T:System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressMessage("ReSharper", "UseNullPropagationWhenPossible", Justification = "Reviewed.")]
        public bool Equals(PointCloudRegionFilter other)
        {
            if (object.ReferenceEquals(this, other))
                return true;

            if (object.ReferenceEquals(null, other))
            {
                GC.KeepAlive(this);
                return false;
            }

            // Two null attribute filters are equal, while a null filter against a non-null one is
            // not. GeometricOrAttributeFilter is not part of the comparison.
            var equals = (base.Equals((RegionFilter)other) && 
                          (object.ReferenceEquals(attributeFilter, other.attributeFilter) || (null != attributeFilter && attributeFilter.Equals(other.attributeFilter))));

            GC.KeepAlive(this);
            return equals;
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>A hash code.</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1642:ConstructorSummaryDocumentationMustBeginWithStandardText", Justification = "Reviewed.")]
        public sealed override int GetHashCode()
        {
            var attributeFilter = this.attributeFilter;
            var result = base.GetHashCode();
            // The hash leaves out GeometricOrAttributeFilter, in line with Equals.
            result += ((attributeFilter != null) ? attributeFilter.GetHashCode() : 0);

            GC.KeepAlive(this);
            return result;
        }
    }
}
