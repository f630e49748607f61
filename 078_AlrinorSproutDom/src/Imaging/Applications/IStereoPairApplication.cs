namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StereoPairApplicationMetadata))]
    public interface IStereoPairApplication : IApplication, IMetadataProvider, IEquatable<IApplication>, IEquatable<IStereoPairApplication>
    {
        /// <summary>
        /// Gets the stereo pairs.
        /// </summary>
        List<IStereoPair> StereoPairs { get; }
    }
}
