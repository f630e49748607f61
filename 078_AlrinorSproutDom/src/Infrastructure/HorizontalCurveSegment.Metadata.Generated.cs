/*
 * Supplies interface-level metadata and equality for HorizontalCurveSegment. The static
 * constructor compiles an equality comparer over Shape and defers building the property dictionary
 * until Properties is first read. HorizontalCurveSegment.Equals(IHorizontalCurveSegment) and
 * AreInterfaceEqual both end in AreEqual, so every interface comparison follows the same
 * single-property rule.
 */
namespace Alrinor.Sprout.Dom.Infrastructure
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    
    /// <summary>
    /// Metadata provider type for <see cref="HorizontalCurveSegment"/>.
    /// </summary>
    [global::System.Serializable, global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class HorizontalCurveSegmentMetadata : MetadataObject
    {
        /// <summary>
        /// Contains all property metadata implied by the current domain object model.
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        
        static HorizontalCurveSegmentMetadata()
        {
            // Only Shape is compared here, with no GetType check, so any two
            // IHorizontalCurveSegment implementations with equal Shape compare equal, unlike the
            // exact-type check in HorizontalCurveSegment.Equals(HorizontalCurveSegment).
            EqualsBuilder = new EqualsBuilder<IHorizontalCurveSegment>().Include(a => a.Shape).Compile();
            // Lazy runs CreateProperties once, on the first Properties read, and by default blocks
            // concurrent first readers so they share one dictionary.
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }
        #region Metadata
        
        /// <inheritdoc/>
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
        
        /// <inheritdoc/>
        public override Type DomType => typeof(HorizontalCurveSegment);
        
        /// <inheritdoc/>
        public override Type InterfaceType => typeof(IHorizontalCurveSegment);
        #endregion
        #region Equality
        
        /// <summary>
        /// Allows the <see cref="HorizontalCurveSegmentMetadata"/> type to specify its own equality logic.
        /// </summary>
        private static EqualsBuilder<IHorizontalCurveSegment> EqualsBuilder;
        
        /// <inheritdoc/>
        public static bool AreEqual(IHorizontalCurveSegment a, IHorizontalCurveSegment b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        
        /// <inheritdoc/>
        public override bool AreInterfaceEqual(object a, object b)
        {
            // An argument that is not an IHorizontalCurveSegment reaches AreEqual as null rather
            // than throwing.
            return AreEqual(a as IHorizontalCurveSegment, b as IHorizontalCurveSegment);
        }
        #endregion
        
        /// <summary>
        /// Creates the property metadata store.
        /// </summary>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            Dictionary<string, IPropertyMetadata> result = new Dictionary<string, IPropertyMetadata>();
            // The "Shape" key matches the interface property name and registers no checked or
            // enforced constraints.
            result.Add("Shape", new PropertyMetadata<IHorizontalCurveSegment, ICurve>("Shape", null, CheckedConstraints<ICurve>.Empty, EnforcedConstraints<ICurve>.Empty, false));
            return result;
        }
    }
}
