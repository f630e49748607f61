namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MvsAerialTrajectoryMetadata))]
    public interface IMvsAerialTrajectory : IMvsTrajectory, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<IMvsTrajectory>, IEquatable<IMvsAerialTrajectory>
    {
        /// <summary>
        /// Gets the gnss track.
        /// </summary>
        List<IGNSSTrack> Tracks { get; }   
    }
}
