using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
    public partial class ImageObservationCoordinator
    {
        private sealed partial class ForwardIntersectionContext
        {
            /// <summary>
            /// Builds the group's forward intersection and remote point from the document's imaging
            /// settings and starts preparing both in the background; Dispose cancels and waits.
            /// </summary>
            public ForwardIntersectionContext(IDocumentContext documentContext, IImageGroup imageGroup)
            {
                this.documentContext = documentContext;
                this.imageGroup = imageGroup;
                this.tokenSource = new CancellationTokenSource();

                RefreshForwardIntersection();
                RefreshRemotePoint();

                this.prepareForwardIntersectionTask = Task.Run(PrepareForwardIntersection);
                this.prepareRemotePointTask = Task.Run(PrepareRemotePoint);
            }
        }
    }
}
