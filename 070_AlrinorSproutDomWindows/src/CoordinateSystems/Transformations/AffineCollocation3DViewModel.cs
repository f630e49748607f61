using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(AffineCollocation3DMetadata))]
    public class AffineCollocation3DViewModel : TransformationParamViewModel, IAffineCollocation3D
    {
        public AffineCollocation3DViewModel(AffineCollocation3D boxedObject) : this()
        {
            if (boxedObject == null) throw new ArgumentNullException("boxedObject");
            BoxedObject = boxedObject;
        }

        protected AffineCollocation3DViewModel()
        {
            heightKindViewModel = new Lazy<EnumViewModel>(CreateHeightKindViewModel);
        }

        private readonly Lazy<EnumViewModel> heightKindViewModel;

        public EnumViewModel HeightKindViewModel
        {
            get { return heightKindViewModel.Value; }
        }


        private HeightKind heightKind;
        public HeightKind HeightKind
        {
            get { return heightKind; }
            set
            {
                heightKind = value;
                RaisePropertyChangedEvent("HeightKind");
                if (heightKindViewModel.IsValueCreated)
                    heightKindViewModel.Value.Value = heightKind;
            }
        }

        private double phi0;
        public double Phi0
        {
            get { return phi0; }
            set
            {
                if (Equals(value, phi0)) return;
                phi0 = value;
                RaisePropertyChangedEvent("Phi0");
            }
        }

        private double lambda0;
        public double Lambda0
        {
            get { return lambda0; }
            set
            {
                if (Equals(value, lambda0)) return;
                lambda0 = value;
                RaisePropertyChangedEvent("Lambda0");
            }
        }

        private Vector3D translation;
        public Vector3D Translation
        {
            get { return translation; }
            set
            {
                if (Equals(value, translation)) return;
                translation = value;
                RaisePropertyChangedEvent("Translation");
            }
        }

        private Matrix3D a;
        public Matrix3D A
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

        private double sigPosition;
        public double SigPosition
        {
            get { return sigPosition; }
            set
            {
                if (Equals(value, sigPosition)) return;
                sigPosition = value;
                RaisePropertyChangedEvent("SigPosition");
            }
        }

        private double sigHeight;
        public double SigHeight
        {
            get { return sigHeight; }
            set
            {
                if (Equals(value, sigHeight)) return;
                sigHeight = value;
                RaisePropertyChangedEvent("SigHeight");
            }
        }

        private double characteristicDistance;
        public double CharacteristicDistance
        {
            get { return characteristicDistance; }
            set
            {
                if (Equals(value, characteristicDistance)) return;
                characteristicDistance = value;
                RaisePropertyChangedEvent("CharacteristicDistance");
            }
        }

        private int observationCount;
        public int ObservationCount
        {
            get { return observationCount; }
            set
            {
                if (value == observationCount) return;
                observationCount = value;
                RaisePropertyChangedEvent("ObservationCount");
            }
        }

        private int positionCount;
        public int PositionCount
        {
            get { return positionCount; }
            set
            {
                if (value == positionCount) return;
                positionCount = value;
                RaisePropertyChangedEvent("PositionCount");
            }
        }

        #region Implementation of IAffineCollocation3D

        public bool Equals(IAffineCollocation3D other)
        {
            return AffineCollocation3DMetadata.AreEqual(this, other);
        }

        #endregion

        private void UpdateHeightKind(object sender, PropertyChangedEventArgs e)
        {
            heightKind = (HeightKind) heightKindViewModel.Value.Value;
            RaisePropertyChangedEvent("HeightKind");
        }

        private EnumViewModel CreateHeightKindViewModel()
        {
            var result = new EnumViewModel(typeof(HeightKind), heightKind);
            result.PropertyChanged += UpdateHeightKind;
            return result;
        }

        public double A11
        {
            get { return A.M11; }
        }

        public double A12
        {
            get { return A.M12; }
        }

        public double A21
        {
            get { return A.M21; }
        }

        public double A22
        {
            get { return A.M22; }
        }

        public double A31
        {
            get { return A.M31; }
        }

        public double A32
        {
            get { return A.M32; }
        }

        public double TranslationX
        {
            get { return translation.X; }
        }

        public double TranslationY
        {
            get { return translation.Y; }
        }

        public double TranslationZ
        {
            get { return translation.Z; }
        }
    }
}
