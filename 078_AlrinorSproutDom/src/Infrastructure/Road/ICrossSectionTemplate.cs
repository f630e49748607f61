using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    /// <summary>
    /// An ordered set of <see cref="ICrossSectionComponentTemplate">cross section templates</see>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CrossSectionTemplateMetadata))]
    public interface ICrossSectionTemplate : IGroupable, IMetadataProvider, IEquatable<ICrossSectionTemplate>
    {
        /// <summary>
        /// A human-readable name.
        /// </summary>
        String Name { get; set; }

        /// <summary>
        /// A human-readable description.
        /// </summary>
        String Description { get; set; }

        /// <summary>
        /// Date/time when this template was created.
        /// </summary>
        DateTime DateTime { get; set; }

        /// <summary>
        /// A set of <see cref="ICrossSectionComponentTemplate"/> which are combined as one.
        /// </summary>
        List<ICrossSectionComponentTemplate> Components { get; }
    }
}
