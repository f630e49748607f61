/*
 * View model for a surface reference: it wraps a SurfaceReference and exposes the owning feature
 * and an IShape. The public constructor rejects null and stores the wrapped object as BoxedObject.
 * Both setters skip unchanged values and otherwise call RaisePropertyChangedEvent with the
 * property name, but they test for change differently. Equals delegates to
 * SurfaceReferenceMetadata.AreEqual.
 */
using System;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
namespace Alrinor.Sprout.Dom.Windows.Features {
    [MetadataType(typeof(SurfaceReferenceMetadata))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class SurfaceReferenceViewModel : SproutDomainViewModel, ISurfaceReference, IEquatable<ISurfaceReference> {
        #region Fields
        
        private IFeature feature;
        
        private IShape shape;
        #endregion

        #region Constructors

        public SurfaceReferenceViewModel(SurfaceReference boxedObject)
            : this() {
            // A null argument throws before BoxedObject is assigned.
            if (boxedObject == null) throw new ArgumentNullException("boxedObject");
            this.BoxedObject = boxedObject;
        }
        
        protected SurfaceReferenceViewModel() {}
        #endregion

        #region Public Properties
        
        public IFeature Feature {
            get { return this.feature; }
            set {
                // Reference comparison: assigning a different instance that is equal by value
                // still raises Feature.
                if (value == feature) return;
                feature = value;
                RaisePropertyChangedEvent("Feature");
            }
        }

        public IShape Shape {
            get { return this.shape; }
            set {
                // object.Equals uses the shape's own Equals override if it has one, so an equal
                // but distinct shape raises no notification, unlike Feature above.
                if (object.Equals(value, shape)) return;
                this.shape = value;
                RaisePropertyChangedEvent("Shape");
            }
        }

        #endregion

        #region IEquatable

        public bool Equals(ISurfaceReference other) {
            return SurfaceReferenceMetadata.AreEqual(this, other);
        }
        #endregion
    }
}
