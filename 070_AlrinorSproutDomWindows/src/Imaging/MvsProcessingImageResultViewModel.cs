/*
 * Holds a single Result string for a bindable layer and wraps an MvsProcessingImageResult given at
 * construction. The setter raises a property-changed event only when the string actually changes,
 * and equality is handed to MvsProcessingImageResultMetadata.
 */
using System;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Dom.Windows.Imaging
{
    /// <summary>
    ///     No documentation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MvsProcessingImageResultMetadata))]
    public class MvsProcessingImageResultViewModel : Alrinor.Sprout.Model.Windows.SproutDomainViewModel, Alrinor.Sprout.Dom.Imaging.IMvsProcessingImageResult
    {
        private String result;

        /// <summary>
        ///     Creates a new view model containing a mvsProcessingImageResultinatedBox.
        /// </summary>
        /// <param name="boxedObject">The MvsProcessingImageResult to box.</param>
        public MvsProcessingImageResultViewModel(MvsProcessingImageResult boxedObject) : this()
        {
            // The public constructor first runs the protected one, then rejects null before
            // assigning BoxedObject.
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        ///     Creates a new view model.
        /// </summary>
        protected MvsProcessingImageResultViewModel() : base()
        {
        }

        /// <summary>
        ///     No documentation.
        /// </summary>
        public String Result
        {
            get { return this.result; }
            set
            {
                // Object.Equals compares strings by content and treats two nulls as equal.
                // Assigning null to a fresh instance, or an equal string, therefore raises no
                // event.
                if (Object.Equals(value, this.result))
                {
                    return;
                }

                this.result = value;

                this.RaisePropertyChangedEvent(nameof(Result));
            }
        }

        /// <inheritdoc />
        public Boolean Equals(IMvsProcessingImageResult other)
        {
            // The comparison is delegated to the metadata type, not done on Result.
            return MvsProcessingImageResultMetadata.AreEqual(this, other);
        }
    }
}
