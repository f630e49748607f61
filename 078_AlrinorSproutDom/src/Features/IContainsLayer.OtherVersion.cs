/*
 * Exposes one read-only layer reference for features that lie on a layer.
 */
#region


#endregion

namespace Alrinor.Sprout.Dom.Features {
    public interface IContainsLayer {
        /// <summary>
        /// VirtualLayer implements this by returning itself.
        /// </summary>
        ILayer Layer { get; }
    }
}
