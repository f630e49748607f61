using System;
using System.CodeDom.Compiler;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(OnestepMetadata))]
    public class OnestepViewModel : TransformationParamViewModel, IOnestep, IMetadataProvider, IEquatable<IOnestep>
    {
        protected OnestepViewModel()
        {
            heightKindViewModel = new Lazy<EnumViewModel>(CreateHeightKindViewModel);
        }

        public OnestepViewModel(Onestep boxedObject) : this()
        {
            if (boxedObject == null) throw new ArgumentNullException(Properties.Resources.ArgumentNullException);
            BoxedObject = boxedObject;
        }

        private ITransformationParam positionTransformation;

        public ITransformationParam PositionTransformation
        {
            get { return positionTransformation; }
            set
            {
                if (value == positionTransformation) return;
                positionTransformation = value;
                RaisePropertyChangedEvent("PositionTransformation");
            }
        }

        private ITransformationParam heightTransformation;

        public ITransformationParam HeightTransformation
        {
            get { return heightTransformation; }
            set
            {
                if (value == heightTransformation) return;
                heightTransformation = value;
                RaisePropertyChangedEvent("HeightTransformation");
            }
        }

        private Lazy<EnumViewModel> heightKindViewModel;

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

        private void UpdateHeightKind(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            heightKind = (HeightKind)heightKindViewModel.Value.Value;
            RaisePropertyChangedEvent("HeightKind");
        }

        EnumViewModel CreateHeightKindViewModel()
        {
            var enumViewModel = new EnumViewModel(typeof(HeightKind), heightKind);
            enumViewModel.PropertyChanged += UpdateHeightKind;
            return enumViewModel;
        }

        private IProjectionParam projection;

        public IProjectionParam Projection
        {
            get { return projection; }
            set
            {
                if (value == projection) return;
                projection = value;
                RaisePropertyChangedEvent("Projection");
            }
        }

        private string originalProjectionName;

        public string OriginalProjectionName
        {
            get { return originalProjectionName; }
            set
            {
                if (object.Equals(value, originalProjectionName)) return;
                originalProjectionName = value;
                RaisePropertyChangedEvent("OriginalProjectionName");
            }
        }

        public bool Equals(IOnestep other)
        {
            return OnestepMetadata.AreEqual(this, other);
        }
    }
}
