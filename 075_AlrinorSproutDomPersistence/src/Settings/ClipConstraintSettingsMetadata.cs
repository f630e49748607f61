namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ClipConstraintSettingsMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static Alrinor.Sprout.Utility.EqualsBuilder<IClipConstraintSettings> EqualsBuilder;

        static ClipConstraintSettingsMetadata() 
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(() => CreateProperties());

            EqualsBuilder = new EqualsBuilder<IClipConstraintSettings>()
            .Include(p => p.ClipConstraints)
            .Compile();
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return ClipConstraintSettingsMetadata.properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(ClipConstraintSettings); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IClipConstraintSettings); }
        }

        /// <summary>
        /// A static method validating equality of two objects based
        /// on ClipConstraintSettingsMetadata
        /// </summary>
        /// <param name="a">left operand</param>
        /// <param name="b">right operand</param>
        /// <returns>true if a and b are equal</returns>
        public static bool AreEqual(IClipConstraintSettings a, IClipConstraintSettings b) 
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// A static method validating equality of two objects based
        /// on ClipConstraintSettingsMetadata
        /// </summary>
        /// <param name="a">left operand</param>
        /// <param name="b">right operand</param>
        /// <returns>true if a and b are equal</returns>
        public override bool AreInterfaceEqual(object a, object b) 
        {
            return AreEqual(a as IClipConstraintSettings, b as IClipConstraintSettings);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>()
			{
				{ "ClipConstraints", new PropertyMetadata<IClipConstraintSettings, List<IClipConstraint>>("ClipConstraints", null, CheckedConstraints<List<IClipConstraint>>.Empty, EnforcedConstraints<List<IClipConstraint>>.Empty, false) },
			};
        }
    }
}
