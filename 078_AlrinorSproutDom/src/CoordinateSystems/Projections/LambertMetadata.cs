using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

// THIS FILE IS GENERATED
namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    /// <summary>
    /// Provide the Type metadata of <see cref="Lambert"/>, <see cref="ILambert"/>.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class LambertMetadata : MetadataObject
    {
        //Lazy loading uses lambdas. Lambdas are static readonly, so the size would not be negligible.
        private static readonly Lazy<IDictionary<String, IPropertyMetadata>> properties =
           new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
        /// <inheritdoc />
        public override IDictionary<String, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }
        static readonly EqualsBuilder<ILambert> EqualsBuilder = new EqualsBuilder<ILambert>()
          .IncludeWithPrecision(m => m.FalseE, 12)
          .IncludeWithPrecision(m => m.FalseN, 12)
          .Include(m => m.Phi0)
          .Include(m => m.Phi)
          .Include(m => m.Lambda0)
          .IncludeWithPrecision(m => m.Scale, 12)
          .Compile();
        /// <inheritdoc />
        public override Type DomType
        {
            get { return typeof(Lambert); }
        }
        /// <inheritdoc />
        public override Type InterfaceType
        {
            get { return typeof(ILambert); }
        }
        /// <summary>
        /// Combination of TypeMetadata.AreEqual(ILambert, ILambert).
        /// </summary>
        /// <param name="a">The left part of the comparison.</param>
        /// <param name="b">The right part of the comparison.</param>
        /// <returns>True if the two parameters are equal.</returns>
        public static Boolean AreEqual(ILambert a, ILambert b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        /// <summary>
        /// Combination of TypeMetadata.AreEqual(Lambert, Lambert).
        /// </summary>
        /// <param name="a">The left part of the comparison.</param>
        /// <param name="b">The right part of the comparison.</param>
        /// <returns>True if the two parameters are equal.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ILambert, b as ILambert);
        }
        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<String, IPropertyMetadata>
      {
        {
          "FalseE",
          new PropertyMetadata<ILambert, double>(
            "FalseE",
            new Distance(),
            CheckedConstraints<double>.Empty,
            EnforcedConstraints<double>.Empty,
            false)
        }
        ,{
          "FalseN",
          new PropertyMetadata<ILambert, double>(
            "FalseN",
            new Distance(),
            CheckedConstraints<double>.Empty,
            EnforcedConstraints<double>.Empty,
            false)
        }
        ,{
          "Phi0",
          new PropertyMetadata<ILambert, double>(
            "Phi0",
            new Latitude(),
            CheckedConstraints<double>.Empty,
            EnforcedConstraints<double>.Empty,
            false)
        }
        ,{
          "Phi",
          new PropertyMetadata<ILambert, double>(
            "Phi",
            new Latitude(),
            CheckedConstraints<double>.Empty,
            EnforcedConstraints<double>.Empty,
            false)
        }
        ,{
          "Lambda0",
          new PropertyMetadata<ILambert, double>(
            "Lambda0",
            new Longitude(),
            CheckedConstraints<double>.Empty,
            EnforcedConstraints<double>.Empty,
            false)
        }
        ,{
          "Scale",
          new PropertyMetadata<ILambert, double>(
            "Scale",
            new Scale(),
            CheckedConstraints<double>.Empty,
            EnforcedConstraints<double>.Empty,
            false)
        }
        
      }
          ;
        }
    }
}
