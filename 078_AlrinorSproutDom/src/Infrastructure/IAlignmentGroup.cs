namespace Alrinor.Sprout.Dom.Infrastructure
{
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(AlignmentGroupMetadata))]
    public interface IAlignmentGroup : IMetadataProvider, IEquatable<IAlignmentGroup>
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the date time.
        /// </summary>
        DateTime DateTime { get; set; }

        /// <summary>
        /// Gets or sets the alignments.
        /// </summary>
        List<IAlignment> Alignments { get; }
    }
}
