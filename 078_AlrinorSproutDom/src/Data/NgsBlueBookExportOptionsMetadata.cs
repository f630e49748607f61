namespace Alrinor.Sprout.Dom.Data
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using DateTimeFormat = Alrinor.Sprout.Model.Measures.DateTimeFormat;
    using MeasureDateTime = Alrinor.Sprout.Model.Measures.DateTime;
    
    
    /// <summary>
    /// The metadata of a <see cref="NgsBlueBookExportOptions"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class NgsBlueBookExportOptionsMetadata : MetadataObject
    {
        /// <summary>
        /// The value of the <c>properties</c> field of the singleton instance.
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
    
        /// <summary>
        /// The value of the <c>equalsBuilder</c> field of the singleton instance.
        /// </summary>
        private static EqualsBuilder<INgsBlueBookExportOptions> EqualsBuilder;
    
        /// <summary>
        /// Initializes static members of the <see cref="NgsBlueBookExportOptionsMetadata"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Static constructor is required for lazy initialization.")]
        static NgsBlueBookExportOptionsMetadata()
        {
            EqualsBuilder = new EqualsBuilder<INgsBlueBookExportOptions>()
                .Include(x => x.StationNameKind)
                .Include(x => x.JobCode)
                .Include(x => x.ProcessingAgencyCode)
                .Include(x => x.ProcessingDateTime)
                .Include(x => x.ExportBFile)
                .Include(x => x.LaunchBFileEditor)
                .Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }
    
        /// <summary>
        /// Gets the individual property metadata of this metadata object.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }
    
        /// <summary>
        /// Gets the type of the values (DOM object) to which this type metadata applies.
        /// </summary>
        public override Type DomType
        {
            get
            {
                return typeof(NgsBlueBookExportOptions);
            }
        }
    
        /// <summary>
        /// Gets the type of the values (interface) to which this type metadata applies.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(INgsBlueBookExportOptions);
            }
        }
    
        /// <summary>
        /// Returns a value indicating whether both specified values are equal with respect to the given type metadata.
        /// </summary>
        /// <param name="a">The first value.</param>
        /// <param name="b">The other value.</param>
        /// <returns><c>true</c> if the first value and the other value are both <c>null</c> or have the same value; otherwise, <c>false</c>.</returns>
        public static bool AreEqual(INgsBlueBookExportOptions a, INgsBlueBookExportOptions b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
    
        /// <summary>
        /// Returns a value indicating whether both specified values are dynamically equal with respect to the given type metadata.
        /// </summary>
        /// <param name="a">The first value.</param>
        /// <param name="b">The other value.</param>
        /// <returns><c>true</c> if the first value and the other value are both <c>null</c> or have the same value; otherwise, <c>false</c>.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as INgsBlueBookExportOptions, b as INgsBlueBookExportOptions);
        }
    
        /// <summary>
        /// Creates the individual property metadata of this metadata object.
        /// </summary>
        /// <returns>The created collection.</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                {
                    "StationNameKind",
                    new PropertyMetadata<INgsBlueBookExportOptions, NgsStationNameKind>("StationNameKind", null, CheckedConstraints<NgsStationNameKind>.Empty, EnforcedConstraints<NgsStationNameKind>.Empty, false)
                },
                {
                    "JobCode",
                    new PropertyMetadata<INgsBlueBookExportOptions, string>("JobCode", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)
                },
                {
                    "ProcessingAgencyCode",
                    new PropertyMetadata<INgsBlueBookExportOptions, string>("ProcessingAgencyCode", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)
                },
                {
                    "ProcessingDateTime",
                    new PropertyMetadata<INgsBlueBookExportOptions, DateTime>("ProcessingDateTime", new MeasureDateTime(default(DateTimeFormat)), CheckedConstraints<DateTime>.Empty, EnforcedConstraints<DateTime>.Empty, false)
                },
                {
                    "ExportBFile",
                    new PropertyMetadata<INgsBlueBookExportOptions, bool>("ExportBFile", null, CheckedConstraints<Boolean>.Empty, EnforcedConstraints<Boolean>.Empty, false)
                },
                {
                    "LaunchBFileEditor",
                    new PropertyMetadata<INgsBlueBookExportOptions, bool>("LaunchBFileEditor", null, CheckedConstraints<Boolean>.Empty, EnforcedConstraints<Boolean>.Empty, false)
                }
            };
        }
    }
}
