namespace Alrinor.Sprout.Dom.Windows
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model.Windows;

    [Alrinor.Sprout.Model.MetadataType(typeof(BlobMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class BlobViewModel : EntityViewModel, IBlob
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BlobViewModel"/> class.
        /// Takes a domain-layer object and initializes an instance from it.
        /// </summary>
        /// <param name="boxedObject">The domain-layer object. Must not be <c>null</c>.</param>
        public BlobViewModel(Blob boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BlobViewModel"/> class.
        /// Protected standard constructor for MVVM initialization.
        /// </summary>
        protected BlobViewModel()
        {
        }

        public byte[] Value
        {
            get
            {
                return this.value;
            }
            set
            {
                if (value != this.value)
                {
                    this.value = value;
                    this.RaisePropertyChangedEvent("Value");
                }
            }
        }

        public IDictionary<string, object> Properties
        {
            get
            {
                return this.properties;
            }
            set
            {
                if (!Object.Equals(value, this.properties))
                {
                    this.properties = value;
                    this.RaisePropertyChangedEvent("Properties");
                }
            }
        }

        public bool Equals(IBlob other)
        {
            return BlobMetadata.AreEqual(this, other);
        }

        #region module internals

        private byte[] value;
        private IDictionary<string, object> properties;

        #endregion module internals
    }
}
