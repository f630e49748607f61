#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.Linq.Expressions;
    using System.Collections.Generic;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using Model;
    using Model.Constraints;
    using Model.Measures;
    using Utility;

    /// <summary>
     /// Metadata for <see cref="TPSTraverseSetup"></see>.
    /// </summary>
    [Serializable]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSTraverseSetupMetadata : MetadataObject
    {
        
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static global::Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup> EqualsBuilder;

        /// <summary>
        /// static cctor to initialize the EqualsBuilder.
        /// </summary>
        static TPSTraverseSetupMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
                        var _parameterExpression = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup), "q");
            EqualsBuilder = new global::Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup>()
              .Include<Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup>(Expression.Lambda<Func<global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup, Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup>>( Expression.Property(_parameterExpression, typeof(global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup).GetMethod("get_InstrumentSetup")), _parameterExpression))
            .Include<Alrinor.Sprout.Dom.Tps.ITPSMeasurement>(Expression.Lambda<Func<global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup, Alrinor.Sprout.Dom.Tps.ITPSMeasurement>>( Expression.Property(_parameterExpression, typeof(global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup).GetMethod("get_Foresight")), _parameterExpression))
            .Include<Alrinor.Sprout.Dom.Tps.ITPSMeasurement>(Expression.Lambda<Func<global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup, Alrinor.Sprout.Dom.Tps.ITPSMeasurement>>( Expression.Property(_parameterExpression, typeof(global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup).GetMethod("get_Backsight")), _parameterExpression))
            .Include<global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetupResult>(Expression.Lambda<Func<global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup, global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetupResult>>( Expression.Property(_parameterExpression, typeof(global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup).GetMethod("get_Result")), _parameterExpression))
            .Include<Alrinor.Sprout.Dom.ITechnicalPoint>(Expression.Lambda<Func<global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup, Alrinor.Sprout.Dom.ITechnicalPoint>>( Expression.Property(_parameterExpression, typeof(global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup).GetMethod("get_StationSource")), _parameterExpression))
            .Include<Alrinor.Sprout.Dom.IPosition>(Expression.Lambda<Func<global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup, Alrinor.Sprout.Dom.IPosition>>( Expression.Property(_parameterExpression, typeof(global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup).GetMethod("get_StationPosition")), _parameterExpression))
            .Include<Alrinor.Sprout.Dom.Tps.OrientationAzimuthSource>(Expression.Lambda<Func<global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup, Alrinor.Sprout.Dom.Tps.OrientationAzimuthSource>>( Expression.Property(_parameterExpression, typeof(global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup).GetMethod("get_StationOrientationAzimuthSource")), _parameterExpression))
            .Include<System.Double>(Expression.Lambda<Func<global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup, System.Double>>( Expression.Property(_parameterExpression, typeof(global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup).GetMethod("get_StationOrientationAzimuth")), _parameterExpression))
            .Compile();
        }
        /// <summary>
        /// Gets a map of all properties along with the capabilities expected from those properties.
        /// </summary>
        public override IDictionary<string,IPropertyMetadata> Properties => properties.Value;
        
        
        /// <summary>
        /// Return concrete type.
        /// </summary>
        public override Type DomType => typeof(TPSTraverseSetup);
        /// <summary>
        /// Return non-concrete type.
        /// </summary>
        public override Type InterfaceType => typeof(ITPSTraverseSetup);
        /// <summary>
        /// Compare the public properties of an a <see cref="ITPSTraverseSetup" /> with provided values.
        /// </summary>
        /// <returns><value>True</value> if all provided values are the same, <value>False</value> otherwise.</returns>
        /// <param name="a">first argument</param>
        /// <param name="b">second argument</param>
        public static bool AreEqual(ITPSTraverseSetup a, ITPSTraverseSetup b)
        {
              return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        /// <summary>
        /// Compare the properties of an a <see cref="ITPSTraverseSetup" /> with provided values.
        /// </summary>
        /// <returns><value>True</value> if all provided values are the same, <value>False</value> otherwise.</returns>
        /// <param name="a">first argument</param>
        /// <param name="b">second argument</param>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ITPSTraverseSetup, b as ITPSTraverseSetup);
        }

        /// <summary>
        /// Initializes properties.
        /// </summary>
        /// <returns>The map of property metadata.</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var ret = new Dictionary<string, IPropertyMetadata>();

            //          Initializing InstrumentSetup
			ret.Add("InstrumentSetup" , 
				new PropertyMetadata<ITPSTraverseSetup, ITPSInstrumentSetup>(
					"InstrumentSetup" ,
					null,
					 CheckedConstraints<ITPSInstrumentSetup>.Empty,
					 EnforcedConstraints<ITPSInstrumentSetup>.Empty,
					false));
//          Initializing Foresight
			ret.Add("Foresight" , 
				new PropertyMetadata<ITPSTraverseSetup, ITPSMeasurement>(
					"Foresight" ,
					null,
					 CheckedConstraints<ITPSMeasurement>.Empty,
					 EnforcedConstraints<ITPSMeasurement>.Empty,
					false));
//          Initializing Backsight
			ret.Add("Backsight" , 
				new PropertyMetadata<ITPSTraverseSetup, ITPSMeasurement>(
					"Backsight" ,
					null,
					 CheckedConstraints<ITPSMeasurement>.Empty,
					 EnforcedConstraints<ITPSMeasurement>.Empty,
					false));
//          Initializing Result
			ret.Add("Result" , 
				new PropertyMetadata<ITPSTraverseSetup, ITPSTraverseSetupResult>(
					"Result" ,
					null,
					 CheckedConstraints<ITPSTraverseSetupResult>.Empty,
					 EnforcedConstraints<ITPSTraverseSetupResult>.Empty,
					false));
//          Initializing StationSource
			ret.Add("StationSource" , 
				new PropertyMetadata<ITPSTraverseSetup, ITechnicalPoint>(
					"StationSource" ,
					null,
					 CheckedConstraints<ITechnicalPoint>.Empty,
					 EnforcedConstraints<ITechnicalPoint>.Empty,
					false));
//          Initializing StationPosition
			ret.Add("StationPosition" , 
				new PropertyMetadata<ITPSTraverseSetup, IPosition>(
					"StationPosition" ,
					new Ordinate(),
					 CheckedConstraints<IPosition>.Empty,
					 EnforcedConstraints<IPosition>.Empty,
					false));
//          Initializing StationOrientationAzimuthSource
			ret.Add("StationOrientationAzimuthSource" , 
				new PropertyMetadata<ITPSTraverseSetup, OrientationAzimuthSource>(
					"StationOrientationAzimuthSource" ,
					null,
					 CheckedConstraints<OrientationAzimuthSource>.Empty,
					 EnforcedConstraints<OrientationAzimuthSource>.Empty,
					false));
//          Initializing StationOrientationAzimuth
			ret.Add("StationOrientationAzimuth" , 
				new PropertyMetadata<ITPSTraverseSetup, double>(
					"StationOrientationAzimuth" ,
					new Angle(false),
					 CheckedConstraints<double>.Empty,
					 new EnforcedConstraints<double>( new Model.Constraints.DoubleWrapConstraint(-6.283185307179586,6.283185307179586)),
					false));
            
            return ret;
        }
    }
}

#pragma warning restore 1591
