namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints;
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for ClipConstraintsSettings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(ClipConstraintSettingsMetadata))]    
    public interface IClipConstraintSettings : IMetadataProvider, IEquatable<IClipConstraintSettings>
    {
        /// <summary>
        /// Property for ClipConstraints.
        /// </summary>
        List<IClipConstraint> ClipConstraints { get; }
    }
}
