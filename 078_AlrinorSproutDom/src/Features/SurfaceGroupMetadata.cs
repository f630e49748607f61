using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using DateTimeFormat = Alrinor.Sprout.Model.Measures.DateTimeFormat;
using Alrinor.Sprout.Utility;
using MemberInfo = System.Reflection.MemberInfo;
using System;

namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// Surface group.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class SurfaceGroupMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static readonly EqualsBuilder<ISurfaceGroup> EqualsBuilder;

        static SurfaceGroupMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

            EqualsBuilder = new EqualsBuilder<ISurfaceGroup>()
                .Include(a => a.Name)
                .Include(a => a.Description)
                .Include(a => a.DateTime)
                .Compile();
        }

        /// <summary>
        /// Gets the properties.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <summary>
        /// Gets the type of the DOM element.
        /// </summary>
        public override Type DomType
        {
            get
            {
                return typeof(SurfaceGroup);
            }
        }

        /// <summary>
        /// Gets the type of the model interface.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(ISurfaceGroup);
            }
        }

        /// <summary>
        /// Test <see cref="ISurfaceGroup"/> instances for equality.
        /// </summary>
        public static bool AreEqual(ISurfaceGroup a, ISurfaceGroup b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Test <see cref="ISurfaceGroup"/> instances for equality.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ISurfaceGroup, b as ISurfaceGroup);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                {
                    "Name", new PropertyMetadata<ISurfaceGroup, string>(
                        "Name", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)
                },
                {
                    "Description", new PropertyMetadata<ISurfaceGroup, string>(
                        "Description", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)
                },
                {
                    "DateTime", new PropertyMetadata<ISurfaceGroup, System.DateTime>(
                        "DateTime", new Model.Measures.DateTime(default(DateTimeFormat)), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false)
                },
                {
                    "Surfaces", new PropertyMetadata<ISurfaceGroup, System.Collections.Generic.List<ISurface>>(
                        "Surfaces", null, CheckedConstraints<System.Collections.Generic.List<ISurface>>.Empty, EnforcedConstraints<System.Collections.Generic.List<ISurface>>.Empty, false)
                },
            };
        }
    }
}
