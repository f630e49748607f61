using System;

using System.CodeDom.Compiler;

using System.ComponentModel;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.ViewModels;

using Alrinor.Sprout.Model;

using Alrinor.Sprout.Model.Windows;

using Alrinor.Sprout.Dom.CoordinateSystems;

using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]

    [MetadataType(typeof(TwostepMetadata))]

    public class TwostepViewModel : TransformationParamViewModel, ITwostep, ITransformationParam, IMetadataProvider, IEquatable<ITransformationParam>, IEquatable<ITwostep>
    {
        private ITransformationParam positionTransformation;

        private ITransformationParam heightTransformation;

        private Lazy<EnumViewModel> heightKindViewModel;

        private HeightKind heightKind;

        private IEllipsoid ellipsoid;

        private IHelmert3D datumTransformation;

        private string originalDatumTransformationName;

        private IProjectionParam projection;

        private string originalProjectionName;

        public bool HasProjectionParameters
        {
            get
            {
                if (this.projection != null)
                {
                    if (!(this.projection is ICustomized))
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }

        public string ProjectionType
        {
            get
            {
                if (this.Projection != null)
                {
                    return this.Projection.Kind();
                }
                return string.Empty;
            }
        }

        public TwostepViewModel(Twostep boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }

        protected TwostepViewModel()
        {
            this.heightKindViewModel = new Lazy<EnumViewModel>(this.CreateHeightKindViewModel);
        }

        public ITransformationParam PositionTransformation
        {
            get
            {
                return this.positionTransformation;
            }
            set
            {
                if (value != this.positionTransformation)
                {
                    this.positionTransformation = value;
                    this.RaisePropertyChangedEvent("PositionTransformation");
                }
            }
        }

        public ITransformationParam HeightTransformation
        {
            get
            {
                return this.heightTransformation;
            }
            set
            {
                if (value != this.heightTransformation)
                {
                    this.heightTransformation = value;
                    this.RaisePropertyChangedEvent("HeightTransformation");
                }
            }
        }

        public EnumViewModel HeightKindViewModel
        {
            get
            {
                return this.heightKindViewModel.Value;
            }
        }

        public HeightKind HeightKind
        {
            get
            {
                return this.heightKind;
            }
            set
            {
                this.heightKind = value;
                this.RaisePropertyChangedEvent("HeightKind");
                if (this.heightKindViewModel.IsValueCreated)
                {
                    this.heightKindViewModel.Value.Value = this.heightKind;
                }
            }
        }

        public IEllipsoid Ellipsoid
        {
            get
            {
                return this.ellipsoid;
            }
            set
            {
                if (value != this.ellipsoid)
                {
                    this.ellipsoid = value;
                    this.RaisePropertyChangedEvent("Ellipsoid");
                }
            }
        }

        public IHelmert3D DatumTransformation
        {
            get
            {
                return this.datumTransformation;
            }
            set
            {
                if (value != this.datumTransformation)
                {
                    this.datumTransformation = value;
                    this.RaisePropertyChangedEvent("DatumTransformation");
                }
            }
        }

        public string OriginalDatumTransformationName
        {
            get
            {
                return this.originalDatumTransformationName;
            }
            set
            {
                if (!object.Equals(value, this.originalDatumTransformationName))
                {
                    this.originalDatumTransformationName = value;
                    this.RaisePropertyChangedEvent("OriginalDatumTransformationName");
                }
            }
        }

        public IProjectionParam Projection
        {
            get
            {
                return this.projection;
            }
            set
            {
                if (value != this.projection)
                {
                    this.projection = value;
                    this.RaisePropertyChangedEvent("Projection");
                }
            }
        }

        public string OriginalProjectionName
        {
            get
            {
                return this.originalProjectionName;
            }
            set
            {
                if (!object.Equals(value, this.originalProjectionName))
                {
                    this.originalProjectionName = value;
                    this.RaisePropertyChangedEvent("OriginalProjectionName");
                }
            }
        }

        public bool Equals(ITwostep other)
        {
            return TwostepMetadata.AreEqual(this, other);
        }

        private void UpdateHeightKind(object sender, PropertyChangedEventArgs e)
        {
            this.heightKind = (HeightKind)this.heightKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("HeightKind");
        }

        private EnumViewModel CreateHeightKindViewModel()
        {
            EnumViewModel enumViewModel = new EnumViewModel(typeof(HeightKind), this.heightKind);
            enumViewModel.PropertyChanged += this.UpdateHeightKind;
            return enumViewModel;
        }
    }
}
