/*
 * Holds a named group of layers. The constructor rejects a null or empty id and fixes it through a
 * private setter. It creates the layer collection once, and callers change that collection in
 * place through Layers; the data source and modification time are plain settable values with no
 * checks.
 */
namespace Alrinor.Sprout.Dom.Features
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using RequiredAttribute = System.ComponentModel.DataAnnotations.RequiredAttribute;

    public sealed class LayerGroup : VirtualLayer, ILayerGroup
    {
        private readonly EntitySet<ILayer> layers;

        private IDataSource dataSource;
        private string id;
        private DateTime lastModified;

        public LayerGroup([Required]string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException(Strings.ARG_NAME_CANNOT_BE_WHITESPACE_OR_NULL);
            }

            // The field is readonly and set only here, so Layers always returns this same
            // instance.
            this.layers = new EntitySet<ILayer>();
            this.Id = id;
        }

        // ReSharper disable once ConvertToAutoProperty
        public IDataSource DataSource
        {
            get { return this.dataSource; }
            set
            {
                this.dataSource = value;
            }
        }

        public string Id
        {
            get { return this.id; }
            private set
            {
                this.id = value;
            }
        }

        public DateTime LastModified
        {
            get { return this.lastModified; }
            set
            {
                this.lastModified = value;
            }
        }

        public ISet<ILayer> Layers
        {
            get { return this.layers; }
        }

        /// <summary>
        /// Explicit implementation, reachable only through an IEquatable&lt;IGroupable&gt;
        /// reference; the comparison is delegated entirely to GroupableMetadata.
        /// </summary>
        bool IEquatable<IGroupable>.Equals([Required] IGroupable other)
        {
            return GroupableMetadata.AreEqual(this, other);
        }
    }
}
