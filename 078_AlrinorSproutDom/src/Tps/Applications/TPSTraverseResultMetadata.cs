namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
	using System.Collections.Generic;
	using System.Diagnostics.Contracts;
	using System.Diagnostics.CodeAnalysis;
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
                ,measure: new Distance()
                , checkedConstraints: new CheckedConstraints<double>(new PositiveConstraint<double>())
                , enforcedConstraints: EnforcedConstraints<double>.Empty
                
             ));
            // DirectionOfError
            props.Add(TPSTraverseResult.InnerDirectionOfErrorProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerDirectionOfErrorProperty.Name
                ,measure: new Direction()
                 , checkedConstraints: CheckedConstraints<double>.Empty
                , enforcedConstraints: new EnforcedConstraints<double>(new DoubleWrapConstraint(0.0, 2 * Math.PI))
                
             ));
            // LengthError
            props.Add(TPSTraverseResult.InnerLengthErrorProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerLengthErrorProperty.Name
                ,measure: new Distance()
                , checkedConstraints: CheckedConstraints<double>.Empty
                , enforcedConstraints: EnforcedConstraints<double>.Empty
                
             ));
            // CrossError
            props.Add(TPSTraverseResult.InnerCrossErrorProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerCrossErrorProperty.Name
                ,measure: new Distance()
                , checkedConstraints: CheckedConstraints<double>.Empty
                , enforcedConstraints: EnforcedConstraints<double>.Empty
                
             ));
            // EastError
            props.Add(TPSTraverseResult.InnerEastErrorProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerEastErrorProperty.Name
                ,measure: new Distance()
                , checkedConstraints: CheckedConstraints<double>.Empty
                , enforcedConstraints: EnforcedConstraints<double>.Empty
                
             ));
            // NorthError
            props.Add(TPSTraverseResult.InnerNorthErrorProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerNorthErrorProperty.Name
                ,measure: new Distance()
                , checkedConstraints: CheckedConstraints<double>.Empty
                , enforcedConstraints: EnforcedConstraints<double>.Empty
                
             ));
            // HeightError
            props.Add(TPSTraverseResult.InnerHeightErrorProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerHeightErrorProperty.Name
                ,measure: new Distance()
                , checkedConstraints: CheckedConstraints<double>.Empty
                , enforcedConstraints: EnforcedConstraints<double>.Empty
                
             ));
            // Accuracy2D
            props.Add(TPSTraverseResult.InnerAccuracy2DProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerAccuracy2DProperty.Name
                ,measure: null
                , checkedConstraints: new CheckedConstraints<double>(new PositiveConstraint<double>())
                , enforcedConstraints: EnforcedConstraints<double>.Empty
                
             ));
            // Accuracy1D
            props.Add(TPSTraverseResult.InnerAccuracy1DProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerAccuracy1DProperty.Name
                ,measure: null
                , checkedConstraints: new CheckedConstraints<double>(new PositiveConstraint<double>())
                , enforcedConstraints: EnforcedConstraints<double>.Empty
                
             ));
            // AngularMisclosure
            props.Add(TPSTraverseResult.InnerAngularMisclosureProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerAngularMisclosureProperty.Name
                ,measure: new Angle(true)
                , checkedConstraints: CheckedConstraints<double>.Empty
                , enforcedConstraints: new EnforcedConstraints<double>(new DoubleWrapConstraint(-2 * Math.PI, 2 * Math.PI))
                
             ));
            // MaxHeightCorrection
            props.Add(TPSTraverseResult.InnerMaxHeightCorrectionProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerMaxHeightCorrectionProperty.Name
                ,measure: new Distance()
                , checkedConstraints: CheckedConstraints<double>.Empty
                , enforcedConstraints: EnforcedConstraints<double>.Empty
                
             ));
            // ScaleFactor
            props.Add(TPSTraverseResult.InnerScaleFactorProperty.Name, new PropertyMetadata<ITPSTraverseResult, double>(
                 name: TPSTraverseResult.InnerScaleFactorProperty.Name
                ,measure: new Scale()
                , checkedConstraints: new CheckedConstraints<double>(new PositiveConstraint<double>())
                , enforcedConstraints: EnforcedConstraints<double>.Empty
                
             ));
            // Transformation
            props.Add(TPSTraverseResult.InnerTransformationProperty.Name, new PropertyMetadata<ITPSTraverseResult, Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D>(
                 name: TPSTraverseResult.InnerTransformationProperty.Name
                ,measure: null
                , checkedConstraints: CheckedConstraints<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D>.Empty
                , enforcedConstraints: EnforcedConstraints<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D>.Empty
                
             ));
            // ControlPointPairs
            props.Add(TPSTraverseResult.InnerControlPointPairsProperty.Name, new PropertyMetadata<ITPSTraverseResult, List<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair>>(
                 name: TPSTraverseResult.InnerControlPointPairsProperty.Name
                ,measure: null
                , checkedConstraints: CheckedConstraints<List<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair>>.Empty
                , enforcedConstraints: EnforcedConstraints<List<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair>>.Empty
                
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
