#pragma warning disable 1591,419

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    /// <summary>
    ///   Metadata for <see cref="ICrossSectionConstructionPoint" />.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CrossSectionConstructionPointMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<ICrossSectionConstructionPoint> EqualsBuilder;

        static CrossSectionConstructionPointMetadata()
        {
            EqualsBuilder = new EqualsBuilder<ICrossSectionConstructionPoint>()
                .Include(d => d.Name)
                .Include(d => d.Description)
                .Include(d => d.Position)
                .Include(d => d.Slope)
                .Include(d => d.CutSlope)
                .Include(d => d.FillSlope)
                .Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        /// <inheritdoc />
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <inheritdoc />
        public override Type DomType
        {
          get
          {
            return typeof (CrossSectionConstructionPoint);
          }
        }

        /// <inheritdoc />
        public override Type InterfaceType
        {
          get
          {
            return typeof (ICrossSectionConstructionPoint);
          }
        }

        /// <summary>
        ///   This method checks for the given <see cref="ICrossSectionConstructionPoint" /> ignoring object references / identity.
        /// </summary>
        public static bool AreEqual(ICrossSectionConstructionPoint a, ICrossSectionConstructionPoint b)
        {
          return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ICrossSectionConstructionPoint, b as ICrossSectionConstructionPoint);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
          Dictionary<string, IPropertyMetadata> dictionary = new Dictionary<string, IPropertyMetadata>();
          dictionary.Add("Name", (IPropertyMetadata) new PropertyMetadata<ICrossSectionConstructionPoint, string>("Name", (MeasureBase) null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
          dictionary.Add("Description", (IPropertyMetadata) new PropertyMetadata<ICrossSectionConstructionPoint, string>("Description", (MeasureBase) null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
          dictionary.Add("Position", (IPropertyMetadata) new PropertyMetadata<ICrossSectionConstructionPoint, Vector2D>("Position", (MeasureBase) null, CheckedConstraints<Vector2D>.Empty, EnforcedConstraints<Vector2D>.Empty, false));
          dictionary.Add("Slope", (IPropertyMetadata) new PropertyMetadata<ICrossSectionConstructionPoint, double>("Slope", (MeasureBase) new Percentage(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
          dictionary.Add("CutSlope", (IPropertyMetadata) new PropertyMetadata<ICrossSectionConstructionPoint, double>("CutSlope", (MeasureBase) new Percentage(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>() }), EnforcedConstraints<double>.Empty, false));
          dictionary.Add("FillSlope", (IPropertyMetadata) new PropertyMetadata<ICrossSectionConstructionPoint, double>("FillSlope", (MeasureBase) new Percentage(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>() }), EnforcedConstraints<double>.Empty, false));
          return dictionary;
        }
    }
}
