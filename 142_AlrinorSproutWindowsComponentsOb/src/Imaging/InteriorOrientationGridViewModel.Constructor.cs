using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    /// <summary>
    /// The constructor the MVS result node calls: the interior orientation of an image of a processing result's kernel result.
    /// </summary>
    internal sealed partial class InteriorOrientationGridViewModel
    {
        public InteriorOrientationGridViewModel(DomainItemViewModelContext context, IMvsProcessingResult mvsProcessingResult, IMvsKernelResult mvsKernelResult, IImage image)
            : base(context, (IDomainObject)image)
        {
            this.mvsKernelResult = mvsKernelResult;
            this.objectReference = new FastLazy<IObjectReference>(() => ObjectReference.TryCreate(image));
            this.SetImage(image);
            if (mvsProcessingResult != null)
            {
                this.UpdateMvsProcessingResult(mvsProcessingResult);
            }
        }
    }
}
