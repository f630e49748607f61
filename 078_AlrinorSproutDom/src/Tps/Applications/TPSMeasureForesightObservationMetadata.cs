namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using Model.Measures;
    using Model.Constraints;
    using Model;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Utility;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Provides meta-data (profile) for objects of type <see cref = "TPSMeasureForesightObservation" /> 
    /// and <see cref = "TPSMeasureForesightObservation" /> instances.
    /// </summary> 
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSMeasureForesightObservationMetadata : MetadataObject
    {
        #region Fields

        /// <summary>
        /// Provides readonly access to the meta-data properties for the <see cref = "TPSMeasureForesightObservation" />.
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static readonly EqualsBuilder<ITPSMeasureForesightObservation> EqualsBuilder;

        #endregion


        /// <summary>
        /// Initializes the <see cref="TPSMeasureForesightObservationMetadata"/> class.
        /// </summary>
        static TPSMeasureForesightObservationMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            
            EqualsBuilder = new EqualsBuilder<ITPSMeasureForesightObservation>()
                .Include(obs => obs.IsActive)
                .Include(obs => obs.HorizontalAngleFaceDifference)
                .Include(obs => obs.VerticalAngleFaceDifference)
                .Include(obs => obs.SlopeDistanceFaceDifference)
                .Include(obs => obs.HorizontalDistanceFaceDifference)
                .Include(obs => obs.VerticalDistanceFaceDifference)
                .Include(obs => obs.HorizontalAngleResidual)
                .Include(obs => obs.VerticalAngleResidual)
                .Include(obs => obs.SlopeDistanceResidual)
                .Include(obs => obs.HorizontalDistanceResidual)
                .Include(obs => obs.VerticalDistanceResidual)
                .Include(obs => obs.FaceOne)
                .Include(obs => obs.FaceTwo)
                .Compile();
        }

        #region Properties

        /// <summary>
        /// Gets the properties meta-data.
        /// </summary>
        /// <value>The properties meta-data.</value>  
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2214:DoNotCallOverridableMethodsInConstructors",
            Justification = "Generated code; CreateProperties is safe to call.")]
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <summary>
        /// Gets the <see cref="System.Type"/> of the Dom for which this profile is generated for.
        /// </summary>
        /// <value>The type of the dom object.</value>  
        public override Type DomType
        {
            get { return typeof(TPSMeasureForesightObservation); }
        }

        /// <summary>
        /// Gets the <see cref="System.Type"/> of the Dom interface for which this profile is generated for.
        /// </summary>
        /// <value>The type of the dom interface object.</value>  
        public override System.Type InterfaceType
        {
            get { return typeof(ITPSMeasureForesightObservation); }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Determines whether the specified <see cref="ITPSMeasureForesightObservation"/> objects are considered equal.
        /// </summary>
        /// <param name="a">The first <paramref cref="ITPSMeasureForesightObservation"/>.</param>
        /// <param name="b">The second <paramref cref="ITPSMeasureForesightObservation"/>.</param>
        /// <returns>
        ///   <c>true</c> if the specified objects are equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool AreEqual(ITPSMeasureForesightObservation a, ITPSMeasureForesightObservation b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Determines whether the specified instances are equal according to the profile meta-data specifications.
        /// <para/>
        /// The instances are checked as if their types were <see cref="ITPSMeasureForesightObservation"/>.
        /// </summary>
        /// <param name="a">The first object.</param>
        /// <param name="b">The second object.</param>
        /// <returns>
        ///   <c>true</c> if the specified objects are equal; otherwise, <c>false</c>.
        /// </returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ITPSMeasureForesightObservation, b as ITPSMeasureForesightObservation);
        }

        /// <summary>
        /// Creates the properties.
        /// </summary>
        /// <returns>The properties.</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                {
                    "IsActive", new PropertyMetadata<ITPSMeasureForesightObservation, bool>("IsActive", 
                     null, 
                     CheckedConstraints<bool>.Empty, 
                     EnforcedConstraints<bool>.Empty, 
                    false )
                },
                {
                    "HorizontalAngleFaceDifference", new PropertyMetadata<ITPSMeasureForesightObservation, double>("HorizontalAngleFaceDifference", 
                     new Angle(false),  
                     CheckedConstraints<double>.Empty, 
                     EnforcedConstraints<double>.Empty, 
                    false )
                },
                {
                    "VerticalAngleFaceDifference", new PropertyMetadata<ITPSMeasureForesightObservation, double>("VerticalAngleFaceDifference", 
                     new Angle(false),  
                     CheckedConstraints<double>.Empty, 
                     EnforcedConstraints<double>.Empty, 
                    false )
                },
                {
                    "SlopeDistanceFaceDifference", new PropertyMetadata<ITPSMeasureForesightObservation, double>("SlopeDistanceFaceDifference", 
                     new Distance(),  
                     CheckedConstraints<double>.Empty, 
                     EnforcedConstraints<double>.Empty, 
                    false )
                },
                {
                    "HorizontalDistanceFaceDifference", new PropertyMetadata<ITPSMeasureForesightObservation, double>("HorizontalDistanceFaceDifference", 
                     new Distance(),  
                     CheckedConstraints<double>.Empty, 
                     EnforcedConstraints<double>.Empty, 
                    false )
                },
                {
                    "VerticalDistanceFaceDifference", new PropertyMetadata<ITPSMeasureForesightObservation, double>("VerticalDistanceFaceDifference", 
                     new Distance(),  
                     CheckedConstraints<double>.Empty, 
                     EnforcedConstraints<double>.Empty, 
                    false )
                },
                {
                    "HorizontalAngleResidual", new PropertyMetadata<ITPSMeasureForesightObservation, double>("HorizontalAngleResidual", 
                     new Angle(false),  
                     CheckedConstraints<double>.Empty, 
                     EnforcedConstraints<double>.Empty, 
                    false )
                },
                {
                    "VerticalAngleResidual", new PropertyMetadata<ITPSMeasureForesightObservation, double>("VerticalAngleResidual", 
                     new Angle(false),  
                     CheckedConstraints<double>.Empty, 
                     EnforcedConstraints<double>.Empty, 
                    false )
                },
                {
                    "SlopeDistanceResidual", new PropertyMetadata<ITPSMeasureForesightObservation, double>("SlopeDistanceResidual", 
                     new Distance(),  
                     CheckedConstraints<double>.Empty, 
                     EnforcedConstraints<double>.Empty, 
                    false )
                },
                {
                    "HorizontalDistanceResidual", new PropertyMetadata<ITPSMeasureForesightObservation, double>("HorizontalDistanceResidual", 
                     new Distance(),  
                     CheckedConstraints<double>.Empty, 
                     EnforcedConstraints<double>.Empty, 
                    false )
                },
                {
                    "VerticalDistanceResidual", new PropertyMetadata<ITPSMeasureForesightObservation, double>("VerticalDistanceResidual", 
                     new Distance(),  
                     CheckedConstraints<double>.Empty, 
                     EnforcedConstraints<double>.Empty, 
                    false )
                },
                {
                    "FaceOne", new PropertyMetadata<ITPSMeasureForesightObservation, ITPSMeasurement>("FaceOne", 
                     null, 
                     CheckedConstraints<ITPSMeasurement>.Empty, 
                     EnforcedConstraints<ITPSMeasurement>.Empty, 
                    false )
                },
                {
                    "FaceTwo", new PropertyMetadata<ITPSMeasureForesightObservation, ITPSMeasurement>("FaceTwo", 
                     null, 
                     CheckedConstraints<ITPSMeasurement>.Empty, 
                     EnforcedConstraints<ITPSMeasurement>.Empty, 
                    false )
                }
            };
        }
        #endregion
    }
}
