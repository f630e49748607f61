using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Features
{
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(UnconstrainedMeshMetadata))]
    public class UnconstrainedMeshViewModel
        : SproutDomainViewModel, IUnconstrainedMesh, System.IEquatable<IUnconstrainedMesh>
    {
        private SurfaceViewModel surface;
        private IShape shape;

        /// <summary>
        /// Gets or sets a unique identifier for the boxed object.
        /// </summary>
        public string Id
        {
            get => (this.BoxedObject as Identifyable)?.Id;
            protected set { }
        }

        /// <summary>
        /// Gets or sets a surface representing an unconstrained mesh.
        /// </summary>
        public SurfaceViewModel Surface
        {
            get => this.surface;
            set
            {
                if (this.surface == value)
                {
                    return;
                }
                
                this.surface = value;
                this.RaisePropertyChangedEvent(nameof(this.Surface));
            }
        }
        
        public UnconstrainedMeshViewModel(UnconstrainedMesh boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new System.ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        // HACK: Adding protected default constructor to satisfy Caliburn
        protected UnconstrainedMeshViewModel()
        { }

        public IShape Shape
        {
            get => this.shape;
            set
            {
                if (Equals(value, this.shape))
                {
                    return;
                }

                this.shape = value;
                this.RaisePropertyChangedEvent(nameof(this.Shape));
            }
        }

        public bool Equals(IUnconstrainedMesh other)
            => UnconstrainedMeshMetadata.AreEqual(this, other);
    }
}
