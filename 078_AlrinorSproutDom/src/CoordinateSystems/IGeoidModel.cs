using PropertyChanged;
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    using MetadataType = CoordinateSystems.GeoidModelMetadata;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MetadataType))]
    public interface IGeoidModel : IMetadataProvider, System.IEquatable<IGeoidModel>
    {
        /// <summary>
        /// Name of Geoid.
        /// </summary>
        string Name
        {
            get;
            set;
        }
        GeodeticDatumKind GeodeticDatum
        {
            get;
            set;
        }
        CoordinateSystemKind CoordinateSystem
        {
            get;
            set;
        }
        /// <summary>
        /// File name of Geoid (*.gsf). UNC path or URI or XDrive  
        /// </summary>
        string FileName
        {
            get;
            set;
        }
        /// <summary>
        /// Local file name of Geoid. Local file path to locate the file in a disconnected environment (Local drive used and appropriate)         
        /// </summary>
        string LocalFileName
        {
            get;
            set;
        }
        /// <summary>
        /// Connected in web. To be used within internet environment.       
        /// </summary>
        string Hash
        {
            get;
            set;
        }
        /// <summary>
        /// Blob key of the entity.
        /// </summary>
        String BlobKey
        {
            get;
            set;
        }
    }
}
