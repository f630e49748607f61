using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class GalileoAlmanacMetadata : MetadataObject
    {
        #region Fields

        private static Lazy<IDictionary<String, IPropertyMetadata>> properties;

        private static EqualsBuilder<IGalileoAlmanac> EqualsBuilder;

        #endregion

        #region Properties

        public override IDictionary<String, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        #endregion

        #region DomType

        public override Type DomType
        {
            get { return typeof (GalileoAlmanac); }
        }

        #endregion

        #region InterfaceType

        public override Type InterfaceType
        {
            get { return typeof (IGalileoAlmanac); }
        }

        #endregion

        #region Initialization

        static GalileoAlmanacMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IGalileoAlmanac>()
                .Include(x => x.DataRecFlag)
                .Include(x => x.FNavStatus)
                .Include(x => x.INavStatus)
                .Compile();

            properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
        }

        public static bool AreEqual(IGalileoAlmanac a, IGalileoAlmanac b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b))
            {
                if (GNSSAlmanacMetadata.AreEqual(a, b))
                {
                    return true;
                }
            }
            return false;
        }

        public override bool AreInterfaceEqual(Object a, Object b)
        {
            return AreEqual(a as IGalileoAlmanac, b as IGalileoAlmanac);
        }

        static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            IDictionary<String, IPropertyMetadata> merged = TypeMetadataProvider.Instance.GetMergedProperties(typeof (GNSSAlmanacMetadata));
            return new Dictionary<String, IPropertyMetadata>
                (merged)
            {
                {
                    "DataRecFlag",
                    new PropertyMetadata<IGalileoAlmanac, Byte>(
                        "DataRecFlag",
                        null,
                        CheckedConstraints<Byte>.Empty,
                        EnforcedConstraints<Byte>.Empty,
                        false)
                },
                {
                    "FNavStatus",
                    new PropertyMetadata<IGalileoAlmanac, Byte>(
                        "FNavStatus",
                        null,
                        CheckedConstraints<Byte>.Empty,
                        EnforcedConstraints<Byte>.Empty,
                        false)
                },
                {
                    "INavStatus",
                    new PropertyMetadata<IGalileoAlmanac, Byte>(
                        "INavStatus",
                        null,
                        CheckedConstraints<Byte>.Empty,
                        EnforcedConstraints<Byte>.Empty,
                        false)
                }
            };
        }

        #endregion
    }
}
