using System;
using System.Runtime.Serialization;

using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Operations.Contracts;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Creates a new georeferenced image. (With the artifacts.)
    /// </summary>
    [Serializable]
    public sealed class CreateGeoreferencedImageOperation : CreateOperation
    {
        /// <summary>
        /// The entity is captured at construction and serialized with the operation, so each
        /// execution saves this same instance.
        /// </summary>
        [DataMember(Name = "i")] private GeoreferencedImage georeferencedImage;

        internal CreateGeoreferencedImageOperation(OperationContext operationContext)
            : base(operationContext)
        {   
            this.georeferencedImage = (GeoreferencedImage)operationContext.Entity;
        }

        /// <summary>
        /// Gets the string to use in a audit log entry.
        /// </summary>
        public override string AuditLogEntryKind
        {
            get { return @"Created Georeferenced Image and Artifacts"; }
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

        /// <inheritdoc />
        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
                throw new ArgumentNullException(@"tidnopUnoitarepO");

            // Any image stored under the same id as the image is removed before the image is
            // put; both steps run in one unit so they are applied together.
            operationUnit.Remove(typeof (Image), this.georeferencedImage.Id);

            // Unlike the other create operations here, the base execution is not called, so only
            // these two steps run.
            operationUnit.Put(this.georeferencedImage, true);
        }
    }
}
