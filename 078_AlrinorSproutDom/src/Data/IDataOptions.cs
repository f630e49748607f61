namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Contains base options for import/export data options.
    /// </summary>
    [MetadataTypeAttribute(typeof(DataOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IDataOptions : IPersistable, IMetadataProvider, IFileName
	{
    }
}
