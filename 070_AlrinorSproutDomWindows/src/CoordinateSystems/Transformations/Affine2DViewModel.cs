using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations
{
    [MetadataType(typeof(Affine2DMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class Affine2DViewModel : TransformationParamViewModel, IAffine2D
    {
        public Affine2DViewModel(Affine2D boxedObject)
            : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");

            BoxedObject = boxedObject;
        }

        protected Affine2DViewModel() {
            standardDeviationBarycentre = Vector2D.NaN;
            standardDeviationA = Vector3D.NaN;
            standardDeviationB = Vector3D.NaN;
        }

        private Vector2D barycentre;
        public Vector2D Barycentre
        {
            get { return barycentre; }
            set
            {
                if (Equals(value, barycentre)) return;
                barycentre = value;
                RaisePropertyChangedEvent("Barycentre");
            }
        }

        private Vector3D a;
        public Vector3D A
        {
            get { return a; }
            set
            {
                if (Equals(value, a)) return;
                a = value;
                RaisePropertyChangedEvent("A");
            }
        }

        private Vector3D b;
        public Vector3D B
        {
            get { return b; }
            set
            {
                if (Equals(value, b)) return;
                b = value;
                RaisePropertyChangedEvent("B");
            }
        }

        #region IAffine2D Members

        public bool Equals(IAffine2D other)
        {
            return Affine2DMetadata.AreEqual(this, other);
        }

        public double A0
        {
            get { return A.X; }
        }

        public double A1
        {
            get { return A.Y; }
        }

        public double A2
        {
            get { return A.Z; }
        }

        public double B0
        {
            get { return B.X; }
        }

        public double B1
        {
            get { return B.Y; }
        }

        public double B2
        {
            get { return B.Z; }
        }

        public double BarycentreX
        {
            get { return barycentre.X; }
        }

        public double BarycentreY
        {
            get { return barycentre.Y; }
        }

        #endregion

        #region STANDARD DEVIATION PROPERTIES

        private Vector2D standardDeviationBarycentre;
        public Vector2D StandardDeviationBarycentre
        {
            get { return standardDeviationBarycentre; }
            set
            {
                if (object.Equals(value, standardDeviationBarycentre)) return;
                standardDeviationBarycentre = value;
                RaisePropertyChangedEvent("StandardDeviationBarycentre");
            }
        }

        private Vector3D standardDeviationA;
        public Vector3D StandardDeviationA
        {
            get { return standardDeviationA; }
            set
            {
                if (Equals(value, standardDeviationA)) return;
                standardDeviationA = value;
                RaisePropertyChangedEvent("StandardDeviationA");
            }
        }

        private Vector3D standardDeviationB;
        public Vector3D StandardDeviationB
        {
            get { return standardDeviationB; }
            set
            {
                if (Equals(value, standardDeviationB)) return;
                standardDeviationB = value;
                RaisePropertyChangedEvent("StandardDeviationB");
            }
        }

        public double StandardDeviationA0
        {
            get { return StandardDeviationA.X; }
        }

        public double StandardDeviationA1
        {
            get { return StandardDeviationA.Y; }
        }

        public double StandardDeviationA2
        {
            get { return StandardDeviationA.Z; }
        }

        public double StandardDeviationB0
        {
            get { return StandardDeviationB.X; }
        }

        public double StandardDeviationB1
        {
            get { return StandardDeviationB.Y; }
        }

        public double StandardDeviationB2
        {
            get { return StandardDeviationB.Z; }
        }

        public double StandardDeviationBarycentreX
        {
            get { return StandardDeviationBarycentre.X; }
        }

        public double StandardDeviationBarycentreY
        {
            get { return StandardDeviationBarycentre.Y; }
        }

        #endregion
    }
}
