using System;
using System.Runtime.Serialization;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Operations.Contracts;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Operations
{
    using Image = Alrinor.Sprout.Dom.Imaging.Image;

    /// <summary>
    /// Creates a new image.
    /// </summary>
    [Serializable]
    public sealed class CreateImageOperation : Operation
    {
        /// <summary>
        /// Only the image is kept in serialized form; the picture data is not, so it must be
        /// imported before the operation is stored.
        /// </summary>
        [DataMember(Name = "i")]
        private Image image;

        /// <summary>
        /// Held only from construction until the first execution, then released.
        /// </summary>
        [NonSerialized]
        private byte[] imageData;

        /// <summary>
        /// Creates an operation which creates a new image.
        /// </summary>
        /// <param name="image">The image to create.</param>
        /// <param name="imageData">The imageData to assign.</param>
        public CreateImageOperation(IImage image, byte[] imageData)
        {
            if (image == null)
                throw new ArgumentNullException(@"image");

            if (imageData == null)
                throw new ArgumentNullException(@"imageData");

            this.image = (Image) image;
            this.imageData = imageData;
        }

        /// <inheritdoc/>
        public override string AuditLogEntryKind
        {
            get { return @"Created Image"; }
        }

        /// <inheritdoc/>
        public override bool CanRedo
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public override bool CanUndo
        {
            get { return true; }
        }

        /// <inheritdoc />
        public override OperationLiveUpdateFlags LiveUpdateFlags
        {
            get { return OperationLiveUpdateFlags.None; }
        }

        /// <summary>
        /// Imports the image data and puts the image into the operation unit.
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
                throw new ArgumentNullException(@"operationUnit");

            // Thumbnail and preview are generated only when the image has no thumbnail yet;
            // existing ones are kept.
            this.image.ImportImage(operationUnit, this.imageData, this.image.Thumbnail == null);

            operationUnit.Put(this.image, true);

            //// remove the temporary image as the thumbnail and preview is now saved
            this.imageData = null;
        }
    }
}
