/*
 * Creates a named layer whose id is fixed at construction, carrying applicable attributes, a data
 * source, a modification time and an overlay style. The constructors validate the id and fill
 * defaults before any setter runs. Each public setter calls ThrowIfReadOnly before assigning, so a
 * layer in read-only state keeps its old values. Fields carry DataMember names for serialization,
 * and equality against other groupables goes through GroupableMetadata.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using DateTime = System.DateTime;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Features
{
    [Serializable]
    [MetadataType(typeof(PredefinedLayerMetadata))]
    public sealed class PredefinedLayer : VirtualLayer, IPredefinedLayer
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name="ala")]
        private ApplicableLayerAttributes applicableAttributes;
        [System.Runtime.Serialization.DataMemberAttribute(Name="ds")] 
        private IDataSource dataSource;
        [System.Runtime.Serialization.DataMemberAttribute(Name="lm")] 
        private DateTime lastModified;
        [System.Runtime.Serialization.DataMemberAttribute(Name="os")] 
        private IOverlayStyle overlayStyle;
        [System.Runtime.Serialization.DataMemberAttribute(Name="uid")] 
        private string uid;

        /// <summary>
        /// Chains to the id constructor first, so the id is checked before the style is set; the
        /// style then passes through the setter and its read-only check.
        /// </summary>
        public PredefinedLayer(string id, IOverlayStyle overlayStyle) : this(id)
        {
            OverlayStyle = overlayStyle;
        }

        public PredefinedLayer(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                // An empty id also throws ArgumentNullException, not only a null one.
                throw new ArgumentNullException("id");
            }
            // In the constructors shown, uid is set only here, and Id returns it unchanged.
            uid = id;
            // New layers start with every attribute applicable and the local time of construction
            // as last modified.
            applicableAttributes = ApplicableLayerAttributes.All;
            lastModified = DateTime.Now;
        }

        public ApplicableLayerAttributes ApplicableAttributes
        {
            get
            {
                return applicableAttributes;
            }
            set
            {
                // The read-only check comes first so a rejected call leaves the field as it was.
                ThrowIfReadOnly();
                applicableAttributes = value;
            }
        }

        public IDataSource DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                ThrowIfReadOnly();
                dataSource = value;
            }
        }

        public string Id
        {
            get
            {
                return uid;
            }
            private set
            {
            }
        }

        public DateTime LastModified
        {
            get
            {
                return lastModified;
            }
            // The other setters do not touch this value, so callers must update it themselves.
            set
            {
                ThrowIfReadOnly();
                lastModified = value;
            }
        }

        public IOverlayStyle OverlayStyle
        {
            get
            {
                return overlayStyle;
            }
            set
            {
                ThrowIfReadOnly();
                overlayStyle = value;
            }
        }

        /// <summary>
        /// Explicit interface implementation, so this comparison is used only through an
        /// IEquatable&lt;IGroupable&gt; reference.
        /// </summary>
        bool IEquatable<IGroupable>.Equals(IGroupable other)
        {
            return GroupableMetadata.AreEqual(this, other);
        }
    }
}
