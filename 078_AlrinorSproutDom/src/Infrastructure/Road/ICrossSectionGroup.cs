using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    /// <summary>
    /// Groups <see cref="ICrossSection">cross sections</see> allowing cross reference of templates.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CrossSectionGroupMetadata))]
    public interface ICrossSectionGroup : IMetadataProvider, IEquatable<ICrossSectionGroup>
    {
        /// <summary>
        /// Human readable name.
        /// </summary>
        String Name { get; set; }

        /// <summary>
        /// Human readable description.
        /// </summary>
        String Description { get; set; }

        /// <summary>
        /// Date and time.
        /// </summary>
        DateTime DateTime { get; set; }

        /// <summary>
        /// <see cref="ICrossSection">Cross sections</see>.
        /// </summary>
        List<ICrossSection> CrossSections { get; }
    }
}
