namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="QzssAlmanac"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(QzssAlmanacMetadata))]
    public interface IQzssAlmanac : IGNSSAlmanac, IMetadataProvider, IEquatable<IGNSSAlmanac>, IEquatable<IQzssAlmanac>
    {
        byte HealthP25 { get; set; }

        double N { get; set; }

    } // IQzssAlmanac
}
