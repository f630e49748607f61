/*
 * PredefinedDataSource is a virtual data source with an Id and a last-modified time stamp, and it
 * starts with the XML data format. PredefinedDataSourceMetadata describes it to the model: its
 * property table is copied from the merged IDataSource properties on first use, and its equality
 * is handed to DataSourceMetadata.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
    [MetadataType(typeof(PredefinedDataSourceMetadata))]
    [Serializable]
    public sealed class PredefinedDataSource : VirtualDataSource, IPredefinedDataSource, IDataSource, IMetadataProvider, IEquatable<IDataSource>, IEntity, Identifyable
    {

        private string id;

        public PredefinedDataSource()
        {
            // New instances default to the XML format; callers can still change DataFormat
            // afterwards.
            this.DataFormat = Strings.TextDataSource_Format_XML;
        }

        /// <summary>
        /// Gets or sets the unique ID this predefined data source.
        /// </summary>
        public string Id
        {
            get { return this.id; }

            // The setter is private, so outside code can read Id but cannot assign it.
            private set
            {
                this.id = value;
            }
        }


        /// <summary>
        /// Gets or sets the time stamp of this predefined data source. Can be useful in combination with Id to determine whether two predefined
        /// data sources are of the same version.
        /// </summary>
        public DateTime LastModified
        {
            get { return this.lastModified; }
            set
            {
                this.lastModified = value;
            }
        }

        private DateTime lastModified;
    }

    [Serializable]
    public sealed class PredefinedDataSourceMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> PropertiesField;

        static PredefinedDataSourceMetadata()
        {
            // Lazy defers building the property table until Properties is first read, then returns
            // that same instance on every later read.
            PropertiesField = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return PropertiesField.Value; }
        }

        public override Type DomType
        {
            get { return typeof(PredefinedDataSource); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IPredefinedDataSource); }
        }

        public static bool AreEqual(IPredefinedDataSource a, IPredefinedDataSource b)
        {
            // Both arguments are compared only as IDataSource through DataSourceMetadata; this
            // method itself never looks at Id or LastModified.
            return DataSourceMetadata.AreEqual((IDataSource)a, (IDataSource)b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            // An object that is not an IPredefinedDataSource reaches AreEqual as null.
            return Alrinor.Sprout.Dom.PredefinedDataSourceMetadata.AreEqual(a as IPredefinedDataSource, b as IPredefinedDataSource);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            // The merged IDataSource properties are copied into a new dictionary that this
            // metadata class owns.
            return new Dictionary<string, IPropertyMetadata>(
                TypeMetadataProvider.Instance.GetMergedProperties(typeof(IDataSource)));
        }
    }
}
