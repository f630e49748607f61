using System;
using System.Collections.Generic;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom.Project
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class AsciiTemplateMetadata : MetadataObject
    {
        /// <summary>
        /// 属性
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        /// <summary>
        /// Returns true if given objects are same
        /// </summary>
        private static EqualsBuilder<IAsciiTemplate> EqualsBuilder;

        static AsciiTemplateMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IAsciiTemplate>().Include(a => a.Name).Compile();
        }

        /// <summary>
        /// Instance of AsciiTemplateMetadata
        /// </summary>
        internal static AsciiTemplateMetadata Instance;

        /// <summary>
        /// Gets the property definitions.
        /// </summary>
        /// <value>
        /// The property definitions.
        /// </value>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Gets the type of the dom.
        /// </summary>
        /// <value>
        /// The type of the dom.
        /// </value>
        public override Type DomType
        {
            get { return typeof(AsciiTemplate); }
        }

        /// <summary>
        /// Gets the interface Type.
        /// </summary>
        /// <value>
        /// The type of the interface.
        /// </value>
        public override Type InterfaceType
        {
            get { return typeof(IAsciiTemplate); }
        }

        /// <summary>
        /// Returns true if given objects are equal
        /// </summary>
        /// <param name="a">The a.</param>
        /// <param name="b">The b.</param>
        public static bool AreEqual(
            IAsciiTemplate a, 
            IAsciiTemplate b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Returns true if given objects are equal
        /// </summary>
        /// <param name="a">The a.</param>
        /// <param name="b">The b.</param>
        public override bool AreInterfaceEqual(
            object a, 
            object b)
        {
            return AreEqual(a as IAsciiTemplate, b as IAsciiTemplate);
        }

        /// <summary>
        /// Creates the property definitions.
        /// </summary>
        /// <returns>CreateProperties</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { "Name", new PropertyMetadata<IAsciiTemplate, string>("Name", null, new CheckedConstraints<string>(new ICheckableConstraint<string>[] { new NotNullConstraint() }), EnforcedConstraints<string>.Empty, false) },
                { "GeodeticDatumKind", new PropertyMetadata<IAsciiTemplate, GeodeticDatumKind>("GeodeticDatumKind", null, CheckedConstraints<GeodeticDatumKind>.Empty, EnforcedConstraints<GeodeticDatumKind>.Empty, false) },
                { "CoordinateSystemKind", new PropertyMetadata<IAsciiTemplate, CoordinateSystemKind>("CoordinateSystemKind", null, CheckedConstraints<CoordinateSystemKind>.Empty, EnforcedConstraints<CoordinateSystemKind>.Empty, false) },
                { "HeightKind", new PropertyMetadata<IAsciiTemplate, HeightKind>("HeightKind", null, CheckedConstraints<HeightKind>.Empty, EnforcedConstraints<HeightKind>.Empty, false) },
                { "LinearUnit", new PropertyMetadata<IAsciiTemplate, LinearUnit>("LinearUnit", null, CheckedConstraints<LinearUnit>.Empty, EnforcedConstraints<LinearUnit>.Empty, false) },
                { "LatLongUnit", new PropertyMetadata<IAsciiTemplate, AngularUnit>("LatLongUnit", null, CheckedConstraints<AngularUnit>.Empty, EnforcedConstraints<AngularUnit>.Empty, false) },
                { "DmsKind", new PropertyMetadata<IAsciiTemplate, DMSKind>("DmsKind", null, CheckedConstraints<DMSKind>.Empty, EnforcedConstraints<DMSKind>.Empty, false) },
                { "DefaultTimeFormat", new PropertyMetadata<IAsciiTemplate, string>("DefaultTimeFormat", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { "TimeFormat", new PropertyMetadata<IAsciiTemplate, string>("TimeFormat", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { "JLog", new PropertyMetadata<IAsciiTemplate, string>("JLog", null, new CheckedConstraints<string>(new ICheckableConstraint<string>[] { new NotNullConstraint() }), EnforcedConstraints<string>.Empty, false) }
            };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AsciiTemplateMetadata" /> class.
        /// </summary>
        public AsciiTemplateMetadata()
        {
        }
    }
}
