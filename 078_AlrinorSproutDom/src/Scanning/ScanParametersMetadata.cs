using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Scanning
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ScanParametersMetadata : MetadataObject
    {
        #region Fields

        /// <summary>
        /// Provides all metadata for the IScanParameters interface (from both the class and the interface).
        /// </summary>
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;

        /// <summary>
        /// Caching Equals implementation
        /// </summary>
        private static readonly EqualsBuilder<IScanParameters> EqualsBuilder;

        #endregion

        #region Constructors

        static ScanParametersMetadata()
        {
            var codegen = new EqualsBuilder<IScanParameters>()

                .Include(ink1 => ink1.ScanKind)
                .Include(ink2 => ink2.ScanMode)
                .Include(ink3 => ink3.ScanDirection)
                .Include(ink4 => ink4.ScanRate)
                .Include(ink5 => ink5.ScanDistanceFilterKind)
                .Include(ink6 => ink6.ScanVelocity)
                .Include(ink7 => ink7.HorizontalResolution)
                .Include(ink8 => ink8.VerticalResolution)
                .Include(ink9 => ink9.FilterDistanceRange)
                .Include(ink1 => ink1.ObjectDistance)
                .Include(ink2 => ink2.PointReduction)
                .Compile()
                ;
            EqualsBuilder = codegen;
            ScanParametersMetadata.properties = new Lazy<IDictionary<string, IPropertyMetadata>>(new Func<IDictionary<string, IPropertyMetadata>>(ScanParametersMetadata.CreateProperties));
        }

        #endregion               

        #region IMetadata Interface

        /// <summary>
        /// Gets all metadata registered for the ScanParameters class.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return ScanParametersMetadata.properties.Value; }
        }

        /// <summary>
        /// Gets the System.Type of the described class.
        /// </summary>
        public override Type DomType
        {
            get { return typeof(ScanParameters); }
        }

        /// <summary>
        /// Gets the System.Type of the IScanParameters interface.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(IScanParameters); }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Checks if the 2 given instances have the same values (native or null) for all properties
        /// </summary>
        /// <param name="a">the first instance</param>
        /// <param name="b">the second instance</param>
        /// <returns>True if the 2 instance are equal, false otherwise</returns>
        public static bool AreEqual(IScanParameters a, IScanParameters b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Checks if the 2 given instances have the same values (native or null) for all properties
        /// </summary>
        /// <param name="a">the first instance</param>
        /// <param name="b">the second instance</param>
        /// <returns>True if the 2 instance are equal, false otherwise</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return ScanParametersMetadata.AreEqual(a as IScanParameters, b as IScanParameters);
        }

        #endregion

        #region Static metadata creation

        /// <summary>
        /// Creates the metadata for all public properties of the ScanParameters class.
        /// </summary>
        /// <returns>A dictionary of metadata with property name as the key.</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var dictionary = new Dictionary<string, IPropertyMetadata>();
            dictionary.Add("ScanKind", (IPropertyMetadata) new PropertyMetadata<IScanParameters, ScanKind>("ScanKind", (MeasureBase) null, CheckedConstraints<ScanKind>.Empty, EnforcedConstraints<ScanKind>.Empty, false));
            dictionary.Add("ScanMode", (IPropertyMetadata) new PropertyMetadata<IScanParameters, ScanMode>("ScanMode", (MeasureBase) null, CheckedConstraints<ScanMode>.Empty, EnforcedConstraints<ScanMode>.Empty, false));
            dictionary.Add("ScanDirection", (IPropertyMetadata) new PropertyMetadata<IScanParameters, ScanDirection>("ScanDirection", (MeasureBase) null, CheckedConstraints<ScanDirection>.Empty, EnforcedConstraints<ScanDirection>.Empty, false));
            dictionary.Add("ScanRate", (IPropertyMetadata) new PropertyMetadata<IScanParameters, ScanRate>("ScanRate", (MeasureBase) null, CheckedConstraints<ScanRate>.Empty, EnforcedConstraints<ScanRate>.Empty, false));
            dictionary.Add("ScanDistanceFilterKind", (IPropertyMetadata) new PropertyMetadata<IScanParameters, ScanDistanceFilterKind>("ScanDistanceFilterKind", (MeasureBase) null, CheckedConstraints<ScanDistanceFilterKind>.Empty, EnforcedConstraints<ScanDistanceFilterKind>.Empty, false));
            dictionary.Add("ScanVelocity", (IPropertyMetadata) new PropertyMetadata<IScanParameters, double>("ScanVelocity", (MeasureBase) new AngularVelocity(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            dictionary.Add("ScanDefinitionPoints", (IPropertyMetadata) new PropertyMetadata<IScanParameters, List<IScanDefinitionPoint>>("ScanDefinitionPoints", (MeasureBase) null, CheckedConstraints<List<IScanDefinitionPoint>>.Empty, EnforcedConstraints<List<IScanDefinitionPoint>>.Empty, false));
            dictionary.Add("HorizontalResolution", (IPropertyMetadata) new PropertyMetadata<IScanParameters, double>("HorizontalResolution", (MeasureBase) new Direction(), CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new IEnforcableConstraint<double>[1]
            {
                (IEnforcableConstraint<double>) new DoubleWrapConstraint(0.0, 6.283185307179586)
            }), false));
            dictionary.Add("VerticalResolution", (IPropertyMetadata) new PropertyMetadata<IScanParameters, double>("VerticalResolution", (MeasureBase) new Direction(), CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new IEnforcableConstraint<double>[1]
            {
                (IEnforcableConstraint<double>) new DoubleWrapConstraint(0.0, 6.283185307179586)
            }), false));
            dictionary.Add("FilterDistanceRange", (IPropertyMetadata) new PropertyMetadata<IScanParameters, Vector2D>("FilterDistanceRange", (MeasureBase) null, CheckedConstraints<Vector2D>.Empty, EnforcedConstraints<Vector2D>.Empty, false));
            dictionary.Add("ObjectDistance", (IPropertyMetadata) new PropertyMetadata<IScanParameters, double>("ObjectDistance", (MeasureBase) new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[1]
            {
                (ICheckableConstraint<double>) new PositiveConstraint<double>()
            }), EnforcedConstraints<double>.Empty, false));
            dictionary.Add("PointReduction", (IPropertyMetadata) new PropertyMetadata<IScanParameters, int>("PointReduction", (MeasureBase) null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
            return dictionary;
        }

        #endregion
    }
}
