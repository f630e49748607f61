using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Tps.Applications
{
    /// <summary>
    /// Together with the properties from the base class <see cref="MetadataObject"/>, the properties in this class describe the model of the object type<see cref="TPSSetupObservation"/> through its properties, 
    /// e.g. enumerating the properties of the modeled object type, defining consistency checks etc. 
    ///
    /// Changes in this class may be overridden by generated code, so make sure to look for these warnings!!!
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSSetupObservationMetadata : MetadataObject
    {
        /// <summary>
        /// Lazily created dictionary of the property metadata of this type
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        /// <summary>
        /// Getter of the Properties dictionary
        /// Properties is a dictionary of PropertyMetadata instances, mapping names to PropertyMetadata objects
        /// The PropertyMetadata objects contain all metadata relating to a certain property of an object type, 
        /// i.e. all information required to get and set this property, to check consistency of the property or to convert the property to string or another kind of measure.
        ///
        /// Access should happen through the member 'properties' which is a singleton instance
        /// allocated lazyly through a Lazy which should be thread save, if the C# runtime complies to the CLI (ECMA-335) spec.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return TPSSetupObservationMetadata.properties.Value; }
        }

      
        /// <summary>
        /// The type of the modeled object
        /// </summary>
        public override Type DomType
        {
            get { return typeof(TPSSetupObservation); }
        }
        /// <summary>
        /// The type used for actual service implementations for this type of object
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(ITPSSetupObservation); }
        }
        /// <summary>
        /// A singleton instance of an EqualsBuilder used to implement the AreEqual member of the class/interface
        /// </summary>
        private static EqualsBuilder<ITPSSetupObservation> EqualsBuilder;
        
        /// <summary>
        /// Compares all properties in the a and b objects for equality and returns the result as a boolean
        /// </summary>
        /// <param name="a">An object</param>
        /// <param name="b">Another object</param>
        /// <returns>A boolean indicating whether or not the objects are equal</returns>
        public static bool AreEqual(ITPSSetupObservation a, ITPSSetupObservation b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        /// <summary>
        /// Invokes the static AreEqual method with the interfaces extracted from the objects given as parameters
        /// It's the responsibility of the user of this method to make sure that they can be cast to ITPSSetupObservation
        /// If the interface cannot be extracted from one or both of the objects, they are assumed to be not equal
        /// </summary>
        /// <param name="a">An object which can be cast to an ITPSSetupObservation</param>
        /// <param name="b">Another object which can be cast to an ITPSSetupObservation</param>
        /// <returns>A boolean indicating whether or not the objects are equal</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
          return TPSSetupObservationMetadata.AreEqual(a as ITPSSetupObservation, b as ITPSSetupObservation);
        }

        /// <summary>
        /// The purpose of this method is to define and create an instance of every property, along with all the meta data for the property
        /// </summary>
        /// <returns>A dictionary mapping property names to their metadata</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            Dictionary<string, IPropertyMetadata> properties = new Dictionary<string, IPropertyMetadata>();

            properties.Add(nameof(TPSSetupObservation.DeltaAzimuth), new PropertyMetadata<ITPSSetupObservation, double>(nameof(TPSSetupObservation.DeltaAzimuth), new Model.Measures.Angle(false), CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new DoubleWrapConstraint(-System.Math.PI, System.Math.PI)), false));
            properties.Add(nameof(TPSSetupObservation.DeltaSlopeDistance), new PropertyMetadata<ITPSSetupObservation, double>(nameof(TPSSetupObservation.DeltaSlopeDistance), new Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(TPSSetupObservation.DeltaHorizontalDistance), new PropertyMetadata<ITPSSetupObservation, double>(nameof(TPSSetupObservation.DeltaHorizontalDistance), new Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(TPSSetupObservation.DeltaEasting), new PropertyMetadata<ITPSSetupObservation, double>(nameof(TPSSetupObservation.DeltaEasting), new Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(TPSSetupObservation.DeltaNorthing), new PropertyMetadata<ITPSSetupObservation, double>(nameof(TPSSetupObservation.DeltaNorthing), new Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(TPSSetupObservation.DeltaHeight), new PropertyMetadata<ITPSSetupObservation, double>(nameof(TPSSetupObservation.DeltaHeight), new Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(TPSSetupObservation.FreeStationTargetUsage), new PropertyMetadata<ITPSSetupObservation, FreeStationTargetUsage>(nameof(TPSSetupObservation.FreeStationTargetUsage), null, CheckedConstraints<FreeStationTargetUsage>.Empty, EnforcedConstraints<FreeStationTargetUsage>.Empty, false));
            properties.Add(nameof(TPSSetupObservation.TargetPosition), new PropertyMetadata<ITPSSetupObservation, IPosition>(nameof(TPSSetupObservation.TargetPosition), new Model.Measures.Ordinate(), CheckedConstraints<IPosition>.Empty, EnforcedConstraints<IPosition>.Empty, false));
            properties.Add(nameof(TPSSetupObservation.TargetSource), new PropertyMetadata<ITPSSetupObservation, ITechnicalPoint>(nameof(TPSSetupObservation.TargetSource), null, CheckedConstraints<ITechnicalPoint>.Empty, EnforcedConstraints<ITechnicalPoint>.Empty, false));
            properties.Add(nameof(TPSSetupObservation.ScaleSource), new PropertyMetadata<ITPSSetupObservation, ITechnicalPoint>(nameof(TPSSetupObservation.ScaleSource), null, CheckedConstraints<ITechnicalPoint>.Empty, EnforcedConstraints<ITechnicalPoint>.Empty, false));
            properties.Add(nameof(TPSSetupObservation.Measurement), new PropertyMetadata<ITPSSetupObservation, ITPSMeasurement>(nameof(TPSSetupObservation.Measurement), null, CheckedConstraints<ITPSMeasurement>.Empty, EnforcedConstraints<ITPSMeasurement>.Empty, false));
       
            return properties;
        }

        /// <summary>
        /// This is the static constructor of the class
        /// </summary>
        static TPSSetupObservationMetadata()
        {
            EqualsBuilder = new EqualsBuilder<ITPSSetupObservation>()
              .Include(o => o.DeltaAzimuth)
              .Include(o => o.DeltaSlopeDistance)
              .Include(o => o.DeltaHorizontalDistance)
              .Include(o => o.DeltaEasting)
              .Include(o => o.DeltaNorthing)
              .Include(o => o.DeltaHeight)
              .Include(o => o.FreeStationTargetUsage)
              .Include(o => o.TargetPosition)
              .Include(o => o.TargetSource)
              .Include(o => o.Measurement)
              .Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
           }


        /// <summary>
        /// Singleton instance of this type of metadata
        /// </summary>
        private static TPSSetupObservationMetadata instance;
    }
}
