using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using System.Linq.Expressions;
using System.Collections;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// This class provides metadata for <see cref="IGNSSVRSInfo"/>.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSVRSInfoMetadata : MetadataObject
    {
        /// <summary>
        /// Gets the metadata of the writeable properties of the <see cref="IGNSSVRSInfo"/> type.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// The type of the DOM implementation.
        /// </summary>
        public override Type DomType
        {
            get { return typeof(GNSSVRSInfo); }
        }

        /// <summary>
        /// The interface type.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(IGNSSVRSInfo); }
        }

        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<IGNSSVRSInfo> EqualsBuilder;

        /// <summary>
        /// Checks if a and b are equal.
        /// </summary>
        /// <param name="a">The first <see cref="IGNSSVRSInfo"/></param>
        /// <param name="b">The second <see cref="IGNSSVRSInfo"/></param>
        /// <returns>True or false</returns>
        public static bool AreEqual(IGNSSVRSInfo a, IGNSSVRSInfo b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc/>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGNSSVRSInfo, b as IGNSSVRSInfo);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>()
            { 
                { nameof(IGNSSVRSInfo.DataProvider), new PropertyMetadata<IGNSSVRSInfo, string>(nameof(IGNSSVRSInfo.DataProvider), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { nameof(IGNSSVRSInfo.Creator), new PropertyMetadata<IGNSSVRSInfo, string>(nameof(IGNSSVRSInfo.Creator), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { nameof(IGNSSVRSInfo.MasterSiteName), new PropertyMetadata<IGNSSVRSInfo, string>(nameof(IGNSSVRSInfo.MasterSiteName), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { nameof(IGNSSVRSInfo.MasterSitePosition), new PropertyMetadata<IGNSSVRSInfo, IPosition>(nameof(IGNSSVRSInfo.MasterSitePosition), null, CheckedConstraints<IPosition>.Empty, EnforcedConstraints<IPosition>.Empty, false) },
                { nameof(IGNSSVRSInfo.AuxiliarySiteNames), new PropertyMetadata<IGNSSVRSInfo, List<string>>(nameof(IGNSSVRSInfo.AuxiliarySiteNames), null, CheckedConstraints<List<string>>.Empty, EnforcedConstraints<List<string>>.Empty, false) }
            };
            return properties;
        }
        
        static GNSSVRSInfoMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IGNSSVRSInfo>()
                .Include(v => v.DataProvider)
                .Include(v => v.Creator)
                .Include(v => v.MasterSiteName)
                .Include(v => v.MasterSitePosition)
                .Include(v => v.AuxiliarySiteNames)
                .Compile();
        }
    }
}
