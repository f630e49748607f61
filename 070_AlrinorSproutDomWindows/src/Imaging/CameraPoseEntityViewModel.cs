namespace Alrinor.Sprout.Dom.Windows.Imaging
{
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(CameraPoseMetadata))]
    public class CameraPoseEntityViewModel : SetupEntityViewModel, ICameraPose, ISetup, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<ISetup>, IEquatable<ICameraPose>
    {
        private Alrinor.Sprout.Math.Matrix4D attitude;
        private IQuality attitudeQuality;
        private ICoordinateReferenceSystem attitudeCRS;
        private Alrinor.Sprout.Math.Vector3D omegaPhiKappa;
        private Alrinor.Sprout.Math.Vector3D standardDeviationOmegaPhiKappa;
        private Alrinor.Sprout.Math.Vector3D sPCCenteroid;
        private double rMSReprojectionError;
        private int tiePointCount;
        private Alrinor.Sprout.Dom.Gnss.IGNSSInstrumentSetup gNSSInstrumentSetup;
        private Alrinor.Sprout.Math.Vector3D leverArm;

        public CameraPoseEntityViewModel(CameraPoseEntity boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(Loc.Msg(0x92));
            }
            base.BoxedObject = boxedObject;
        }

        protected CameraPoseEntityViewModel()
        {
            this.attitude = Alrinor.Sprout.Math.Matrix4D.Identity;
            this.omegaPhiKappa = Alrinor.Sprout.Math.Vector3D.NaN;
            this.standardDeviationOmegaPhiKappa = Alrinor.Sprout.Math.Vector3D.NaN;
            this.sPCCenteroid = Alrinor.Sprout.Math.Vector3D.NaN;
            this.rMSReprojectionError = double.NaN;
            this.leverArm = Alrinor.Sprout.Math.Vector3D.Zero;
        }

        public Alrinor.Sprout.Math.Matrix4D Attitude
        {
            get => 
                this.attitude;
            set
            {
                if (!object.Equals(value, this.attitude))
                {
                    this.attitude = value;
                    base.RaisePropertyChangedEvent(Loc.Msg(0x958E));
                }
            }
        }

        public IQuality AttitudeQuality
        {
            get => 
                this.attitudeQuality;
            set
            {
                if (value != this.attitudeQuality)
                {
                    this.attitudeQuality = value;
                    base.RaisePropertyChangedEvent(Loc.Msg(0x95A2));
                }
            }
        }

        public ICoordinateReferenceSystem AttitudeCRS
        {
            get => 
                this.attitudeCRS;
            set
            {
                if (value != this.attitudeCRS)
                {
                    this.attitudeCRS = value;
                    base.RaisePropertyChangedEvent(Loc.Msg(0x95C4));
                }
            }
        }

        public bool HasTechnicalPoint =>
            (base.TechnicalPoint != null);

        public Alrinor.Sprout.Math.Vector3D OmegaPhiKappa
        {
            get => 
                this.omegaPhiKappa;
            set
            {
                if (!object.Equals(value, this.omegaPhiKappa))
                {
                    this.omegaPhiKappa = value;
                    base.RaisePropertyChangedEvent(Loc.Msg(0x95DE));
                }
            }
        }

        public Alrinor.Sprout.Math.Vector3D StandardDeviationOmegaPhiKappa
        {
            get => 
                this.standardDeviationOmegaPhiKappa;
            set
            {
                if (!object.Equals(value, this.standardDeviationOmegaPhiKappa))
                {
                    this.standardDeviationOmegaPhiKappa = value;
                    base.RaisePropertyChangedEvent(Loc.Msg(0x95FC));
                }
            }
        }

        public Alrinor.Sprout.Math.Vector3D SPCCenteroid
        {
            get => 
                this.sPCCenteroid;
            set
            {
                if (!object.Equals(value, this.sPCCenteroid))
                {
                    this.sPCCenteroid = value;
                    base.RaisePropertyChangedEvent(Loc.Msg(0x963C));
                }
            }
        }

        public double RMSReprojectionError
        {
            get => 
                this.rMSReprojectionError;
            set
            {
                if (!object.Equals(value, this.rMSReprojectionError))
                {
                    this.rMSReprojectionError = value;
                    base.RaisePropertyChangedEvent(Loc.Msg(0x9658));
                }
            }
        }

        public int TiePointCount
        {
            get => 
                this.tiePointCount;
            set
            {
                if (!object.Equals(value, this.tiePointCount))
                {
                    this.tiePointCount = value;
                    base.RaisePropertyChangedEvent(Loc.Msg(0x9684));
                }
            }
        }

        public Alrinor.Sprout.Dom.Gnss.IGNSSInstrumentSetup GNSSInstrumentSetup
        {
            get => 
                this.gNSSInstrumentSetup;
            set
            {
                if (value != this.gNSSInstrumentSetup)
                {
                    this.gNSSInstrumentSetup = value;
                    base.RaisePropertyChangedEvent(Loc.Msg(0x96A2));
                }
            }
        }

        public Alrinor.Sprout.Math.Vector3D LeverArm
        {
            get => 
                this.leverArm;
            set
            {
                if (!object.Equals(value, this.leverArm))
                {
                    this.leverArm = value;
                    base.RaisePropertyChangedEvent(Loc.Msg(0x96CC));
                }
            }
        }

        public bool Equals(ICameraPose other) => 
            CameraPoseMetadata.AreEqual(this, other);

        public Alrinor.Sprout.Math.Matrix4D SourceAttitude =>
            ((ICameraPose)base.BoxedObject).SourceAttitude;

        public ICoordinateReferenceSystem SourceAttitudeCRS =>
            base.TryBoxAdditional<ICoordinateReferenceSystem>(((ICameraPose)base.BoxedObject).SourceAttitudeCRS);

        public IQuality SourceAttitudeQuality =>
            base.TryBoxAdditional<IQuality>(((ICameraPose)base.BoxedObject).SourceAttitudeQuality);

        public IPosition SourcePosition =>
            base.TryBoxAdditional<IPosition>(((ICameraPose)base.BoxedObject).SourcePosition);

        public ITechnicalPoint SourceTechnicalPoint =>
            base.TryBoxAdditional<ITechnicalPoint>(((ICameraPose)base.BoxedObject).SourceTechnicalPoint);
    }
}
