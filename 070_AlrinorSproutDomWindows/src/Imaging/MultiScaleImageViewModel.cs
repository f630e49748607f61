using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Dom.Windows.Imaging
{
    /// <summary>
    /// Metadata view providing UI information for <see cref="IMultiScaleImage"/> interface
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(Alrinor.Sprout.Dom.Imaging.MultiScaleImageMetadata))]
    public class MultiScaleImageViewModel : ImageViewModel, Alrinor.Sprout.Dom.Imaging.IMultiScaleImage
    {
        #region construction and destruction

        /// <summary>Constructor that uses a boxed <see cref="MultiScaleImage"/> object.</summary>
        /// <param name="boxedObject">The boxed <see cref="MultiScaleImage"/> object.</param>
        /// <exception cref="ArgumentNullException">
        /// if <see paramref="boxedObject"/> equals null
        /// </exception>
        public MultiScaleImageViewModel([SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "we want the majority of viewmodels to allow null access")] Alrinor.Sprout.Dom.Imaging.MultiScaleImage boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>Default constructor used by generic data access</summary>
        /// <remarks>Mark constructor as protected to prevent calls in client code. This warning can be suppressed in cpp files.</remarks>
        protected MultiScaleImageViewModel()
        {
        }
        #endregion

        #region PropertyAccessors

        #region TileWidth Property Accessor

        private int tileWidth;
        /// <summary>Gets and sets the TileWidth.</summary>
        public int TileWidth
        {
            get
            {
                return tileWidth;
            }
            set
            {
                if (object.Equals(value, tileWidth))
                {
                    return;
                }
                tileWidth = value;
                this.RaisePropertyChangedEvent(@"TileWidth");
            }
        }
        #endregion
        #region TileHeight Property Accessor

        private int tileHeight;
        /// <summary>Gets and sets the TileHeight.</summary>
        public int TileHeight
        {
            get
            {
                return tileHeight;
            }
            set
            {
                if (object.Equals(value, tileHeight))
                {
                    return;
                }
                tileHeight = value;
                this.RaisePropertyChangedEvent(@"TileHeight");
            }
        }
        #endregion
        #region TileOverlap Property Accessor

        private int tileOverlap;
        /// <summary>Gets and sets the TileOverlap.</summary>
        public int TileOverlap
        {
            get
            {
                return tileOverlap;
            }
            set
            {
                if (object.Equals(value, tileOverlap))
                {
                    return;
                }
                tileOverlap = value;
                this.RaisePropertyChangedEvent(@"TileOverlap");
            }
        }
        #endregion
        #region ImageTiles Property Accessor

        private System.Collections.Generic.Dictionary<Alrinor.Sprout.Dom.Imaging.ImageTileId, string> imageTiles;
        /// <summary>Gets and sets the ImageTiles.</summary>
        public System.Collections.Generic.Dictionary<Alrinor.Sprout.Dom.Imaging.ImageTileId, string> ImageTiles
        {
            get
            {
                return imageTiles;
            }
            set
            {
                if (object.Equals(value, imageTiles))
                {
                    return;
                }
                imageTiles = value;
                this.RaisePropertyChangedEvent(@"ImageTiles");
            }
        }
        #endregion

        #endregion


        #region IEquatable<IMultiScaleImage> Members

        /// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
        /// <remarks>Use <see cref="MultiScaleImageMetadata.AreEqual(IMultiScaleImage, IMultiScaleImage)"/> to check if <see paramref="other"/> is equal to this</remarks>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(Alrinor.Sprout.Dom.Imaging.IMultiScaleImage other)
        {
            return Alrinor.Sprout.Dom.Imaging.MultiScaleImageMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
