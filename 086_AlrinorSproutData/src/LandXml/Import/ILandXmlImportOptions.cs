using Alrinor.Sprout.Model;
using System.CodeDom.Compiler;
namespace Alrinor.Sprout.Data.LandXml.Import {
    /// <summary>
    /// LandXmlImportOptions interface.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
    [MetadataType(typeof(LandXmlImportOptionsMetadata))]
    public interface ILandXmlImportOptions : IMetadataProvider, System.IEquatable<ILandXmlImportOptions> {
        /// <summary>
        /// Gets or sets the value of the AllData property.
        /// </summary>
        bool AllData {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the value of the PointsLinesAreas property.
        /// </summary>
        bool PointsLinesAreas {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the value of the TPSData property.
        /// </summary>
        bool TPSData {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the value of the GNSSData property.
        /// </summary>
        bool GNSSData {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the value of the Surfaces property.
        /// </summary>
        bool Surfaces {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the value of the Alignments property.
        /// </summary>
        bool Alignments {
            get;
            set;
        }
    }
}
