namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Metadata for ILandXmlImportOptions.
    /// </summary>
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
    public sealed class LandXmlImportOptionsMetadata : Alrinor.Sprout.Model.SproutMetadataObject 
    {
        private static System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> s_properties = new System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateDictionary);
        private static Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Data.LandXml.Import.ILandXmlImportOptions> s_equals = new Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Data.LandXml.Import.ILandXmlImportOptions>()
                .Include(p => p.AllData)
                .Include(p => p.PointsLinesAreas)
                .Include(p => p.TPSData)
                .Include(p => p.GNSSData)
                .Include(p => p.Surfaces)
                .Include(p => p.Alignments).Compile();

        /// <summary>
        /// Gets the metadata for all properties.
        /// </summary>

        public override System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties => s_properties.Value;

        /// <summary>
        /// Gets the underlying type, or null if no underlying type exists.
        /// </summary>

        public override System.Type DomType => typeof(Alrinor.Sprout.Data.LandXml.Import.LandXmlImportOptions);

        /// <summary>
        /// Gets the interface type, or null if no interface type exists.
        /// </summary>

        public override System.Type InterfaceType => typeof(Alrinor.Sprout.Data.LandXml.Import.ILandXmlImportOptions);

        /// <summary>
        /// Checks if two ILandXmlImportOptions are equal (according to interface metadata).
        /// </summary>

        public static bool AreEqual(ILandXmlImportOptions a, ILandXmlImportOptions b) => s_equals.AreEqual(a, b);

        /// <summary>
        /// Checks if two objects are equal (according to interface metadata).
        /// </summary>

        public override bool AreInterfaceEqual(object a, object b) => AreEqual(a as ILandXmlImportOptions, b as ILandXmlImportOptions);
        
        private static System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> CreateDictionary()
        {
            var properties = new System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>();
            properties.Add(nameof(ILandXmlImportOptions.AllData), new Alrinor.Sprout.Model.PropertyMetadata<ILandXmlImportOptions, bool>(nameof(ILandXmlImportOptions.AllData), null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Boolean>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Boolean>.Empty, false));
            properties.Add(nameof(ILandXmlImportOptions.PointsLinesAreas), new Alrinor.Sprout.Model.PropertyMetadata<ILandXmlImportOptions, bool>(nameof(ILandXmlImportOptions.PointsLinesAreas), null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Boolean>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Boolean>.Empty, false));
            properties.Add(nameof(ILandXmlImportOptions.TPSData), new Alrinor.Sprout.Model.PropertyMetadata<ILandXmlImportOptions, bool>(nameof(ILandXmlImportOptions.TPSData), null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Boolean>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Boolean>.Empty, false));
            properties.Add(nameof(ILandXmlImportOptions.GNSSData), new Alrinor.Sprout.Model.PropertyMetadata<ILandXmlImportOptions, bool>(nameof(ILandXmlImportOptions.GNSSData), null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Boolean>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Boolean>.Empty, false));
            properties.Add(nameof(ILandXmlImportOptions.Surfaces), new Alrinor.Sprout.Model.PropertyMetadata<ILandXmlImportOptions, bool>(nameof(ILandXmlImportOptions.Surfaces), null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Boolean>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Boolean>.Empty, false));
            properties.Add(nameof(ILandXmlImportOptions.Alignments), new Alrinor.Sprout.Model.PropertyMetadata<ILandXmlImportOptions, bool>(nameof(ILandXmlImportOptions.Alignments), null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Boolean>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Boolean>.Empty, false));
            return properties;
        }
    }
} // Alrinor.Sprout.Data.LandXml.Import
