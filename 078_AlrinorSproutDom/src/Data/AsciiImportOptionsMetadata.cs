using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Project;

namespace Alrinor.Sprout.Dom.Data
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class AsciiImportOptionsMetadata : MetadataObject
    {
        #region Static fields

        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private readonly static EqualsBuilder<IAsciiImportOptions> EqualsBuilder;

        #endregion

        #region Static Constructor

        static AsciiImportOptionsMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

            EqualsBuilder = new EqualsBuilder<IAsciiImportOptions>()
                .Include(p => p.Template);
        }

        #endregion

        #region IMetadataObject Interface

        /// <summary>
        /// All available properties of the ascii import options.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// The dom type.
        /// </summary>
        public override Type DomType
        {
            get { return typeof(AsciiImportOptions); }
        }

        /// <summary>
        /// The interface type.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(IAsciiImportOptions); }
        }

        /// <summary>
        /// Returns whether two interface values are equal.
        /// </summary>
        /// <param name="a">First value.</param>
        /// <param name="b">Second value.</param>
        /// Whether the values are equal.
        public static bool AreEqual(IAsciiImportOptions a, IAsciiImportOptions b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Returns whether two interface values are equal.
        /// </summary>
        /// <param name="a">First value.</param>
        /// <param name="b">Second value.</param>
        /// Whether the values are equal.
        public override Boolean AreInterfaceEqual(Object a, Object b)
        {
            return AreEqual(a as IAsciiImportOptions, b as IAsciiImportOptions);
        }

        #endregion

        #region Static methods

        static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>();
            properties.Add("Template",
                new PropertyMetadata<IAsciiImportOptions, IAsciiImportTemplate>("Template", null, 
                    new CheckedConstraints<IAsciiImportTemplate>(new NotNullConstraint()),
                    EnforcedConstraints<IAsciiImportTemplate>.Empty, false));
            return properties;
        }

        #endregion
    }
}
