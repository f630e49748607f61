namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for coordinatesystemmanagersettings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(CoordinateSystemManagerSettingsMetadata))]    
    public interface ICoordinateSystemManagerSettings : IMetadataProvider, IEquatable<ICoordinateSystemManagerSettings>
    {
        /// <summary>
        /// Property for UnitSettings.
        /// </summary>
        IUnitSettings UnitSettings { get; set; }
    }
}
