namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
	using System.Collections.Generic;
	using System.Diagnostics.Contracts;
	using System.Diagnostics.CodeAnalysis;
	using Alrinor.Sprout.Common;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Constraints;
	using Alrinor.Sprout.Model.Measures;
	using Alrinor.Sprout.Utility;

	/// <summary>
	/// Represents a serializable class TPSTraverseResult. 
	/// </summary>
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSTraverseResultMetadata : MetadataObject
    {
		private static readonly Lazy<IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;
        private static readonly EqualsBuilder<ITPSTraverseResult> EqualsBuilder;

#region Shortcut methods
        /// <summary>
		/// Gets all of the metadata describing the properties for this class (for DOM definition).
		/// </summary>
		public override IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties
		{
			get
			{
				return properties.Value;
			}
		}

		/// <summary>
		/// Gets the type of DOM object.
		/// </summary>
		public override Type DomType
		{
			get
			{
				return typeof(TPSTraverseResult);
			}
		}

		/// <summary>
		/// Gets the type of the interface.
		/// </summary>
		public override Type InterfaceType
		{
			get
			{
				return typeof(ITPSTraverseResult);
			}
		}

		/// <summary>
		/// Determines whether two traverse results are equal.
		/// </summary>
		/// <param name="a">The first result.</param>
		/// <param name="b">The second result.</param>
		/// <returns>true if both results are equal; otherwise, false.</returns>
		public static bool AreEqual(ITPSTraverseResult a, ITPSTraverseResult b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		/// <summary>
		/// Determines whether the specified objects are equal as traverse results.
		/// </summary>
		/// <param name="a">The first object.</param>
		/// <param name="b">The second object.</param>
		/// <returns>true if the specified objects are equal; otherwise, false.</returns>
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as ITPSTraverseResult, b as ITPSTraverseResult);
		}
#endregion
#region AllComposites

        private static Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
        {
            var props = new Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>();
            // LengthOfError
            props.Add(TPSTraverseResult.InnerLengthOfErrorProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerLengthOfErrorProperty.Name
                ,unit: new Distance()
                , checks: new CheckedConstraints<double>(new PositiveConstraint<double>())
                , enforcements: EnforcedConstraints<double>.Empty
                , overridable: false
             ));
            // DirectionOfError
            props.Add(TPSTraverseResult.InnerDirectionOfErrorProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerDirectionOfErrorProperty.Name
                ,unit: new Direction()
                 , checks: CheckedConstraints<double>.Empty
                , enforcements: new EnforcedConstraints<double>(new DoubleWrapConstraint(0.0, 2 * Math.PI))
                , overridable: false
             ));
            // LengthError
            props.Add(TPSTraverseResult.InnerLengthErrorProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerLengthErrorProperty.Name
                ,unit: new Distance()
                , checks: CheckedConstraints<double>.Empty
                , enforcements: EnforcedConstraints<double>.Empty
                , overridable: false
             ));
            // CrossError
            props.Add(TPSTraverseResult.InnerCrossErrorProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerCrossErrorProperty.Name
                ,unit: new Distance()
                , checks: CheckedConstraints<double>.Empty
                , enforcements: EnforcedConstraints<double>.Empty
                , overridable: false
             ));
            // EastError
            props.Add(TPSTraverseResult.InnerEastErrorProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerEastErrorProperty.Name
                ,unit: new Distance()
                , checks: CheckedConstraints<double>.Empty
                , enforcements: EnforcedConstraints<double>.Empty
                , overridable: false
             ));
            // NorthError
            props.Add(TPSTraverseResult.InnerNorthErrorProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerNorthErrorProperty.Name
                ,unit: new Distance()
                , checks: CheckedConstraints<double>.Empty
                , enforcements: EnforcedConstraints<double>.Empty
                , overridable: false
             ));
            // HeightError
            props.Add(TPSTraverseResult.InnerHeightErrorProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerHeightErrorProperty.Name
                ,unit: new Distance()
                , checks: CheckedConstraints<double>.Empty
                , enforcements: EnforcedConstraints<double>.Empty
                , overridable: false
             ));
            // Accuracy2D
            props.Add(TPSTraverseResult.InnerAccuracy2DProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerAccuracy2DProperty.Name
                ,unit: null
                , checks: new CheckedConstraints<double>(new PositiveConstraint<double>())
                , enforcements: EnforcedConstraints<double>.Empty
                , overridable: false
             ));
            // Accuracy1D
            props.Add(TPSTraverseResult.InnerAccuracy1DProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerAccuracy1DProperty.Name
                ,unit: null
                , checks: new CheckedConstraints<double>(new PositiveConstraint<double>())
                , enforcements: EnforcedConstraints<double>.Empty
                , overridable: false
             ));
            // AngularMisclosure
            props.Add(TPSTraverseResult.InnerAngularMisclosureProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerAngularMisclosureProperty.Name
                ,unit: new Angle(true)
                , checks: CheckedConstraints<double>.Empty
                , enforcements: new EnforcedConstraints<double>(new DoubleWrapConstraint(-2 * Math.PI, 2 * Math.PI))
                , overridable: false
             ));
            // MaxHeightCorrection
            props.Add(TPSTraverseResult.InnerMaxHeightCorrectionProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerMaxHeightCorrectionProperty.Name
                ,unit: new Distance()
                , checks: CheckedConstraints<double>.Empty
                , enforcements: EnforcedConstraints<double>.Empty
                , overridable: false
             ));
            // ScaleFactor
            props.Add(TPSTraverseResult.InnerScaleFactorProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerScaleFactorProperty.Name
                ,unit: new Scale()
                , checks: new CheckedConstraints<double>(new PositiveConstraint<double>())
                , enforcements: EnforcedConstraints<double>.Empty
                , overridable: false
             ));
            // Transformation
            props.Add(TPSTraverseResult.InnerTransformationProperty.Name, new PropertyMetadata<ITPSTraverseResult, Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D>(
                 name: TPSTraverseResult.InnerTransformationProperty.Name
                ,unit: null
                , checks: CheckedConstraints<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D>.Empty
                , enforcements: EnforcedConstraints<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D>.Empty
                , overridable: false
             ));
            // ControlPointPairs
            props.Add(TPSTraverseResult.InnerControlPointPairsProperty.Name, new PropertyMetadata<ITPSTraverseResult, List<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair>>(
                 name: TPSTraverseResult.InnerControlPointPairsProperty.Name
                ,unit: null
                , checks: CheckedConstraints<List<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair>>.Empty
                , enforcements: EnforcedConstraints<List<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair>>.Empty
                , overridable: false
             ));
            return props;
        }
#endregion
    
        static TPSTraverseResultMetadata()
        {
            properties = new Lazy<IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
            
            EqualsBuilder = new EqualsBuilder<ITPSTraverseResult>()
            .Include(to => to.LengthOfError)
            .Include(to => to.DirectionOfError)
            .Include(to => to.LengthError)
            .Include(to => to.CrossError)
            .Include(to => to.EastError)
            .Include(to => to.NorthError)
            .Include(to => to.HeightError)
            .Include(to => to.Accuracy2D)
            .Include(to => to.Accuracy1D)
            .Include(to => to.AngularMisclosure)
            .Include(to => to.MaxHeightCorrection)
            .Include(to => to.ScaleFactor)
            .Include(to => to.Transformation).Compile();
        }
    }
}
