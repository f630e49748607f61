using PropertyChanged;
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    using MetadataType = CoordinateSystems.CscsModelMetadata;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MetadataType))]
    public interface ICscsModel : IMetadataProvider, System.IEquatable<ICscsModel>
    {
        /// <summary>
        /// Name of CSCS model
        /// </summary>
        string Name
        {
            get;
            set;
        }
        /// <summary>
        /// Kind of model
        /// </summary>
        CscsModelKind ModelKind
        {
            get;
            set;
        }
        /// <summary>
        /// File name of CSCS model (*.gsf). UNC path or URI or XDrive  
        /// </summary>
        string FileName
        {
            get;
            set;
        }
        /// <summary>
        /// Local file name of CSCS model. Local file path to locate the file in a disconnected environment (Local drive used and appropriate)         
        /// </summary>
        string LocalFileName
        {
            get;
            set;
        }
        /// <summary>
        /// MD5 hash sum of file
        /// </summary>
        string Hash
        {
            get;
            set;
        }
        /// <summary>
        /// Required for connected system in web. Blob key of the entity to be used in internet environment.       
        /// </summary>
        string BlobKey
        {
            get;
            set;
        }
    }
}
