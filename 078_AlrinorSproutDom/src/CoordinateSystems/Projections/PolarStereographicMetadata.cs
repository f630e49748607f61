namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    /// <summary>
    /// A PolarStereographicMetadata is a MetadataObject that provides the property metadata of a PolarStereographic.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class PolarStereographicMetadata : MetadataObject
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PolarStereographicMetadata"/> class.
        /// </summary>
        public PolarStereographicMetadata() : base()
        {
        }
        #endregion Constructor

        #region Metadata Properties

        /// <summary>
        /// Gets a list of all PolarStereographic properties metadata
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Gets the C# type associated with this metadata.
        /// </summary>
        public override Type DomType
        {
            get { return typeof(PolarStereographic); }
        }

        /// <summary>
        /// Gets the C# interface type associated with this metadata.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(IPolarStereographic); }
        }
        #endregion Metadata Properties

        #region Public Method

        /// <summary>
        /// Compares two IPolarStereographic and returns true of they are equal, false otherwise.
        /// </summary>
        /// <param name="a">The first IPolarStereographic.</param>
        /// <param name="b">The second IPolarStereographic.</param>
        /// <returns>True if the two IPolarStereographic are equal, false otherwise.</returns>
        public static bool AreEqual(IPolarStereographic a, IPolarStereographic b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Returns a value indicating whether the specified objects are equal.
        /// </summary>
        /// <param name="a">The first object to compare.</param>
        /// <param name="b">The second object to compare.</param>
        /// <returns>True if objects are equal, false otherwise.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IPolarStereographic, b as IPolarStereographic);
        }
        #endregion #region Public Method

        #region Private Method

        /// <summary>
        /// Creates a dictionary of PolarStereographic properties metadata
        /// </summary>
        /// <returns>The dictionary of PolarStereographic properties metadata</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            Dictionary<string, IPropertyMetadata> map = new Dictionary<string, IPropertyMetadata>();
            map.Add("FalseE", new PropertyMetadata<IPolarStereographic, double>("FalseE", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            map.Add("FalseN", new PropertyMetadata<IPolarStereographic, double>("FalseN", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            map.Add("Phi0", new PropertyMetadata<IPolarStereographic, double>("Phi0", new Latitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            map.Add("Lambda0", new PropertyMetadata<IPolarStereographic, double>("Lambda0", new Longitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            map.Add("Scale", new PropertyMetadata<IPolarStereographic, double>("Scale", new Scale(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            return map;
        }

        /// <summary>
        /// A lazily initialized list of all property metadata.
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(PolarStereographicMetadata.CreateProperties);

        /// <summary>
        /// EqualsBuilder instance using reflection
        /// </summary>
        private static EqualsBuilder<IPolarStereographic> EqualsBuilder =
            new EqualsBuilder<IPolarStereographic>()
                .IncludeWithPrecision(x => x.FalseE, Tolerance.ToleranceDoubleSixDigits)
                .IncludeWithPrecision(x => x.FalseN, Tolerance.ToleranceDoubleSixDigits)
                .Include(x => x.Phi0)
                .Include(x => x.Lambda0)
                .IncludeWithPrecision(x => x.Scale, Tolerance.ToleranceDoubleSixDigits)
                .Compile();
        #endregion #region Private Method
    }
}
