#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Infrastructure
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class Alignment3DMetadata : MetadataObject
    {
        #region Metadata
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        // ReSharper disable InconsistentNaming
        private static EqualsBuilder<IAlignment3D> EqualsBuilder;
        // ReSharper restore InconsistentNaming

        static Alignment3DMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IAlignment3D>()
                .Include(t => t.Description)
                .Include(t => t.State)
                .Include(t => t.Vertical)
                .Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(Alignment3D); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IAlignment3D); }
        }

        public static bool AreEqual(IAlignment3D a, IAlignment3D b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IAlignment3D, b as IAlignment3D);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { "Description", new PropertyMetadata<IAlignment3D, string>("Description", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { "State", new PropertyMetadata<IAlignment3D, AlignmentState>("State", null, CheckedConstraints<AlignmentState>.Empty, EnforcedConstraints<AlignmentState>.Empty, false) },
                { "Shape", new PropertyMetadata<IAlignment3D, Geometry.Contracts.ICurve>("Shape", null, CheckedConstraints<Geometry.Contracts.ICurve>.Empty, EnforcedConstraints<Geometry.Contracts.ICurve>.Empty, false) },
                { "Vertical", new PropertyMetadata<IAlignment3D, IVerticalAlignment>("Vertical", null, CheckedConstraints<IVerticalAlignment>.Empty, EnforcedConstraints<IVerticalAlignment>.Empty, false) },
            };
        }
        #endregion
    }
}
#pragma warning restore 1591
