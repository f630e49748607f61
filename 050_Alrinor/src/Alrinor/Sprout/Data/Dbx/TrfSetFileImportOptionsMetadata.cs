using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Dbx {
    [Serializable]
    public class TrfSetFileImportOptionsMetadata : SproutMetadataObject {
        /// <summary>
        /// Reassigned by every constructor, so the property map is rebuilt lazily after each new
        /// metadata instance.
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> LazyProperties;

        /*==================================================*/
        private static IDictionary<string, IPropertyMetadata> InitProperties() {
            var properties = new Dictionary<string, IPropertyMetadata>();
            // This options type declares no property metadata, so the map stays empty.
            return properties;
        }

        /*==================================================*/
        /// <summary>
        /// Initializes a new instance of the <see cref="TrfSetFileImportOptionsMetadata" /> class. 
        /// Creates Metadata for <see cref="TrfSetFileImportOptions"/>.
        /// </summary>
        public TrfSetFileImportOptionsMetadata() {
            LazyProperties = new Lazy<IDictionary<string, IPropertyMetadata>>(InitProperties);
            AreEqualCompiler.IncludeAllPublic(false).Compile();
        }

        /*==================================================*/
        /// <summary>Gets the properties.</summary>
        public override IDictionary<string, IPropertyMetadata> Properties {
            get { return LazyProperties.Value; }
        }

        /*==================================================*/
        /// <summary>Gets the dom any type.</summary>
        public override Type DomType {
            get { return typeof (TrfSetFileImportOptions); }
        }

        /*==================================================*/
        /// <summary>Gets the type of the interface.</summary>
        public override Type InterfaceType {
            get { return typeof (ITrfSetFileImportOptions); }
        }

        /*==================================================*/
        /// <summary>
        /// Computes if both objects are equal.
        /// </summary>
        /// <param name="a">The first object to compare.</param>
        /// <param name="b">The second object to compare.</param>
        /// <returns>True if they are equal.</returns>
        public static bool AreEqual(ITrfSetFileImportOptions a, ITrfSetFileImportOptions b) {
            // Relies on AreEqualCompiler having been compiled by a constructor; it is a static
            // field declared at the end of the class.
            return AreEqualCompiler.AreEqual(a, b);
        }

        /*==================================================*/
        /// <summary>
        /// Computes if both objects are equal through their interface.
        /// </summary>
        /// <param name="a">The first object to compare.</param>
        /// <param name="b">The second object to compare.</param>
        /// <returns>True if they are equal.</returns>
        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual(a as ITrfSetFileImportOptions, b as ITrfSetFileImportOptions);
        }


        /// <summary>
        /// Compares through the interface, so any two implementations with equal public values
        /// count as equal.
        /// </summary>
        private static readonly EqualsBuilder<ITrfSetFileImportOptions> AreEqualCompiler = new EqualsBuilder<ITrfSetFileImportOptions>();
    }
}
