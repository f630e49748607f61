namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for MeshingSettings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(MeshingSettingsMetadata))]    
    public interface IMeshingSettings : IMetadataProvider, IEquatable<IMeshingSettings>
    {
        /// <summary>
        /// Property for MeshingOptions.
        /// </summary>
        double MinTriangleSize { get; set; }
        /// <summary>
        /// Property for MeshingOptions.
        /// </summary>
        double MaxTriangleSize { get; set; }
    }
}
