namespace Alrinor.Sprout.Dom.Bim

{
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Math;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

/// <summary>
/// MetadataType implementation for <see cref="IIfcModel"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(IfcModelMetadata))]
public interface IIfcModel : IIfcRoot, IMetadataProvider, IEquatable<IIfcRoot>, IEquatable<IIfcModel>
{
        DateTime DateTime { get; set; }
        string ImplementationLevel { get; set; }
        string Author { get; set; }
        string Organization { get; set; }
        string PreprocessorVersion { get; set; }
        string OriginatingSystem { get; set; }
        string Authorization { get; set; }
        string FileSchema { get; set; }
        IIfcObject Project { get; set; }
        Matrix4D Transform { get; set; }
        List<string> TypeNames { get; }
        List<string> ArgumentNames { get; }
        List<IIfcObject> Objects { get; set; }
}

}
