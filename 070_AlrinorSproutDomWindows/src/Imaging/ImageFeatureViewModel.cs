using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Dom.Windows.Imaging
{
    /// <summary>
    /// Metadata view providing UI information for <see cref="IImageFeature"/> interface
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(Alrinor.Sprout.Dom.Imaging.ImageFeatureMetadata))]
    public class ImageFeatureViewModel : Alrinor.Sprout.Model.Windows.SproutDomainViewModel, Alrinor.Sprout.Dom.Imaging.IImageFeature
    {
        #region construction and destruction

        /// <summary>Constructor that uses a boxed <see cref="ImageFeature"/> object.</summary>
        /// <param name="boxedObject">The boxed <see cref="ImageFeature"/> object.</param>
        /// <exception cref="ArgumentNullException">
        /// if <see paramref="boxedObject"/> equals null
        /// </exception>
        public ImageFeatureViewModel([SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "we want the majority of viewmodels to allow null access")] Alrinor.Sprout.Dom.Imaging.ImageFeature boxedObject)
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
        protected ImageFeatureViewModel()
        {
            position = Alrinor.Sprout.Math.Vector2D.NaN;
        }
        #endregion

        #region PropertyAccessors

        #region KeyPointId Property Accessor

        private int keyPointId;
        /// <summary>Gets and sets the KeyPointId.</summary>
        public int KeyPointId
        {
            get
            {
                return keyPointId;
            }
            set
            {
                if (object.Equals(value, keyPointId))
                {
                    return;
                }
                keyPointId = value;
                this.RaisePropertyChangedEvent(@"KeyPointId");
            }
        }
        #endregion
        #region Position Property Accessor

        private Alrinor.Sprout.Math.Vector2D position;
        /// <summary>Gets and sets the Position.</summary>
        public Alrinor.Sprout.Math.Vector2D Position
        {
            get
            {
                return position;
            }
            set
            {
                if (object.Equals(value, position))
                {
                    return;
                }
                position = value;
                this.RaisePropertyChangedEvent(@"Position");
            }
        }
        #endregion

        #endregion


        #region IEquatable<IImageFeature> Members

        /// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
        /// <remarks>Use <see cref="ImageFeatureMetadata.AreEqual(IImageFeature, IImageFeature)"/> to check if <see paramref="other"/> is equal to this</remarks>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(Alrinor.Sprout.Dom.Imaging.IImageFeature other)
        {
            return Alrinor.Sprout.Dom.Imaging.ImageFeatureMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
