/*
 * A reflector that can be grouped, with a Name and a Constant; ITPSTarget refers to one.
 */
namespace Alrinor.Sprout.Dom.Tps
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using System.Xml.Schema;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(TPSReflectorMetadata))]
    public interface ITPSReflector : IGroupable, IMetadataProvider, IEquatable<ITPSReflector>
    {
        string Name { get; set; }
        double Constant { get; set; }
    }
}
