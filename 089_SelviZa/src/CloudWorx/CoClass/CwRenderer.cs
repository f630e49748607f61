using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
    /// <summary>
    /// Base class for renderers: classes that send geometry to some 3D backend.
    /// Note that the adding of lights and the setting of view properties
    /// must be done before the renderer is created, because the
    /// point renderer is destroyed when too many changes (granted few) are made.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwRenderer))]
    public abstract class CwRenderer : ICwRenderer
    {
        private readonly CwView _OwnerView;

        /// <summary>
        /// Each subclass counts its rendered points in its own way.
        /// </summary>
        public abstract int PointsRendered { get; }

        public CwView Owner => _OwnerView;

        protected CwRenderer(CwView view)
        {
            _OwnerView = view;
        }

        public ICwView OwnerView => _OwnerView;
    }
}
