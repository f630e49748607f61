using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// A read-only cache containing each of the properties of IOdaExportOptions, and their car
    /// runtime types, which may be used at runtime using reflection.
    /// </summary>

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class OdaExportOptionsMetadata: MetadataObject
    {

        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<IOdaExportOptions> EqualsBuilder;

        static OdaExportOptionsMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IOdaExportOptions>().Include(a => a.ReverseEastAxis).Include(a => a.ReverseNorthAxis).Include(a => a.DimensionKind).Include(a => a.ExplodeLines).Include(a => a.ExplodeAreas).Include(a => a.Version).Compile();
        }

        /// <summary>
        /// A read-only cache containing each of the properties of IOdaExportOptions, and their car
        /// runtime types, which may be used at runtime using reflection.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// type forwarding, used when deserialization of objects with indexed properties
        /// </summary>
        public override Type DomType
        {
            get
            {
                return typeof (OdaExportOptions);
            }
        }

        /// <summary>
        /// Return the IOdaExportOptions interface type of this object.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(IOdaExportOptions); }
        }

        /// <summary>
        /// Check if two IOdaExportOptions are equal.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool AreEqual(IOdaExportOptions a, IOdaExportOptions b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Check if two IOdaExportOptions are equal.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IOdaExportOptions, b as IOdaExportOptions);
        }
        
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { "ReverseEastAxis", new PropertyMetadata<IOdaExportOptions, bool>("ReverseEastAxis", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)},
                { "ReverseNorthAxis", new PropertyMetadata<IOdaExportOptions, bool>("ReverseNorthAxis", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)},
                { "DimensionKind", new PropertyMetadata<IOdaExportOptions, DimensionKind>("DimensionKind", null, CheckedConstraints<DimensionKind>.Empty, EnforcedConstraints<DimensionKind>.Empty, false)},
                { "ExplodeLines", new PropertyMetadata<IOdaExportOptions, bool>("ExplodeLines", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)},
                { "ExplodeAreas", new PropertyMetadata<IOdaExportOptions, bool>("ExplodeAreas", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)},
                { "Version", new PropertyMetadata<IOdaExportOptions, DwgVersion>("Version", null, CheckedConstraints<DwgVersion>.Empty, EnforcedConstraints<DwgVersion>.Empty, false)}
            };
        }
    }
}
#pragma warning restore 1591
