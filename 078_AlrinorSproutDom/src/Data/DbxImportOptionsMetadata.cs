namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class DbxImportOptionsMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<String, IPropertyMetadata>> properties;
        private static readonly EqualsBuilder<IDbxImportOptions> EqualsBuilder;

        static DbxImportOptionsMetadata()
        {
            properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IDbxImportOptions>().Include(a => a.ImportDeletedPoints).Include(a => a.DataContentKind).Include(a => a.DataFilterKind).Include(a => a.StartDateTime).Include(a => a.EndDateTime).Compile();
        }

        /// <inheritdoc/>
        public override IDictionary<String, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <inheritdoc/>
        public override Type DomType
        {
            get { return typeof(DbxImportOptions); }
        }

        /// <inheritdoc/>
        public override Type InterfaceType
        {
            get { return typeof(IDbxImportOptions); }
        }
        
        /// <summary>
        /// Compares for equality the two given instances
        /// </summary>
        /// <param name="a">The first instance to compare</param>
        /// <param name="b">The second instance to compare</param>
        /// <returns>Indication of the equality of the two instances</returns>
        public static Boolean AreEqual(IDbxImportOptions a, IDbxImportOptions b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc/>
        public override Boolean AreInterfaceEqual(Object a, Object b)
        {
            return AreEqual(a as IDbxImportOptions, b as IDbxImportOptions);
        }

        #region Private Methods

        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<String, IPropertyMetadata>
            {
				{"ImportDeletedPoints", new PropertyMetadata<IDbxImportOptions, Boolean>("ImportDeletedPoints", null, CheckedConstraints<Boolean>.Empty, EnforcedConstraints<Boolean>.Empty, false) },
				{"DataContentKind", new PropertyMetadata<IDbxImportOptions, DataContentKind>("DataContentKind", null, CheckedConstraints<DataContentKind>.Empty, EnforcedConstraints<DataContentKind>.Empty, false) },
				{"DataFilterKind", new PropertyMetadata<IDbxImportOptions, DataFilterKind>("DataFilterKind", null, CheckedConstraints<DataFilterKind>.Empty, EnforcedConstraints<DataFilterKind>.Empty, false) },
				{"StartDateTime", new PropertyMetadata<IDbxImportOptions, System.DateTime>("StartDateTime", new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.timeOnly), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false) },
				{"EndDateTime", new PropertyMetadata<IDbxImportOptions, System.DateTime>("EndDateTime", new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.timeOnly), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false) },
            };
        }
        #endregion Private Methods
    }
}
