namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GNSSVRSInfo"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSVRSInfoMetadata))]
    public interface IGNSSVRSInfo : IMetadataProvider, IEquatable<IGNSSVRSInfo>
    {
        string DataProvider { get; set; }

        string Creator { get; set; }

        string MasterSiteName { get; set; }

        IPosition MasterSitePosition { get; set; }

        System.Collections.Generic.List<string> AuxiliarySiteNames { get; set; }

    } // IGNSSVRSInfo
}
