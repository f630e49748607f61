/*
 * Holds camera pose values for a bindable layer and wraps a CameraPose supplied at construction.
 * The values are an Attitude matrix with its quality and CRS, an OmegaPhiKappa vector with its
 * standard deviations, SPCCenteroid, RMSReprojectionError, TiePointCount, a GNSS instrument setup
 * and a LeverArm. Each setter returns early when the new value equals the stored one; otherwise it
 * stores the value and then raises a property-changed event under the property's name. The Source*
 * members are read-only and read the wrapped object on every access, not these fields. Equality is
 * handed to CameraPoseMetadata.
 */
using System;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Dom.Windows.Imaging
{
    /// <summary>
    ///     No documentation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CameraPoseMetadata))]
    public class CameraPoseViewModel : Alrinor.Sprout.Dom.Windows.SetupViewModel, Alrinor.Sprout.Dom.Imaging.ICameraPose
    {
        /// <summary>
        /// Backing fields for the editable properties. The protected constructor seeds the
        /// value-typed ones, the int count starts at 0 and the interface-typed ones start as null.
        /// </summary>
        private Matrix4D attitude;
        private IQuality attitudeQuality;
        private ICoordinateReferenceSystem attitudeCRS;
        private Vector3D omegaPhiKappa;
        private Vector3D standardDeviationOmegaPhiKappa;
        private Vector3D sPCCenteroid;
        private double rMSReprojectionError;
        private int tiePointCount;
        private IGNSSInstrumentSetup gNSSInstrumentSetup;
        private Vector3D leverArm;

        /// <summary>
        ///     Creates a new view model containing a cameraPoseinatedBox.
        /// </summary>
        /// <param name="boxedObject">The CameraPose to box.</param>
        public CameraPoseViewModel(CameraPose boxedObject) : this()
        {
            // The check runs after this() has set the defaults, so a null argument throws before
            // BoxedObject is assigned.
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        ///     Creates a new view model.
        /// </summary>
        protected CameraPoseViewModel() : base()
        {
            // Attitude starts as the identity matrix and LeverArm as the zero vector. The three
            // vectors and the double start as NaN, so a zero that was really set can be told apart
            // from a value never set.
            this.attitude = Matrix4D.Identity;
            this.omegaPhiKappa = Vector3D.NaN;
            this.standardDeviationOmegaPhiKappa = Vector3D.NaN;
            this.sPCCenteroid = Vector3D.NaN;
            this.rMSReprojectionError = Double.NaN;
            this.leverArm = Vector3D.Zero;
        }

        /// <summary>
        ///     No documentation.
        /// </summary>
        public Matrix4D Attitude
        {
            get { return this.attitude; }
            set
            {
                // Object.Equals boxes both structs and compares them with Matrix4D's Equals, so
                // assigning an equal matrix raises no event.
                if (Object.Equals(value, this.attitude))
                {
                    return;
                }

                this.attitude = value;

                this.RaisePropertyChangedEvent(nameof(Attitude));
            }
        }

        /// <summary>
        ///     No documentation.
        /// </summary>
        public IQuality AttitudeQuality
        {
            get { return this.attitudeQuality; }
            set
            {
                // An interface-typed == compares references, so a distinct but equivalent quality
                // object still counts as a change and raises the event.
                if (value == this.attitudeQuality)
                {
                    return;
                }

                this.attitudeQuality = value;

                this.RaisePropertyChangedEvent(nameof(AttitudeQuality));
            }
        }

        /// <summary>
        ///     No documentation.
        /// </summary>
        public ICoordinateReferenceSystem AttitudeCRS
        {
            get { return this.attitudeCRS; }
            set
            {
                // This is a reference comparison, as in AttitudeQuality.
                if (value == this.attitudeCRS)
                {
                    return;
                }

                this.attitudeCRS = value;

                this.RaisePropertyChangedEvent(nameof(AttitudeCRS));
            }
        }

        /// <summary>
        ///     No documentation.
        /// </summary>
        public Vector3D OmegaPhiKappa
        {
            get { return this.omegaPhiKappa; }
            set
            {
                // The comparison uses Vector3D's Equals through boxing, and the same pattern holds
                // for every Vector3D property below.
                if (Object.Equals(value, this.omegaPhiKappa))
                {
                    return;
                }

                this.omegaPhiKappa = value;

                this.RaisePropertyChangedEvent(nameof(OmegaPhiKappa));
            }
        }

        /// <summary>
        ///     No documentation.
        /// </summary>
        public Vector3D StandardDeviationOmegaPhiKappa
        {
            get { return this.standardDeviationOmegaPhiKappa; }
            set
            {
                if (Object.Equals(value, this.standardDeviationOmegaPhiKappa))
                {
                    return;
                }

                this.standardDeviationOmegaPhiKappa = value;

                this.RaisePropertyChangedEvent(nameof(StandardDeviationOmegaPhiKappa));
            }
        }

        /// <summary>
        ///     No documentation.
        /// </summary>
        public Vector3D SPCCenteroid
        {
            get { return this.sPCCenteroid; }
            set
            {
                if (Object.Equals(value, this.sPCCenteroid))
                {
                    return;
                }

                this.sPCCenteroid = value;

                this.RaisePropertyChangedEvent(nameof(SPCCenteroid));
            }
        }

        /// <summary>
        ///     No documentation.
        /// </summary>
        public double RMSReprojectionError
        {
            get { return this.rMSReprojectionError; }
            set
            {
                // Double.Equals treats NaN as equal to NaN. Assigning NaN over the initial NaN
                // therefore returns here and raises no event, whereas == would have reported them
                // as different every time.
                if (Object.Equals(value, this.rMSReprojectionError))
                {
                    return;
                }

                this.rMSReprojectionError = value;

                this.RaisePropertyChangedEvent(nameof(RMSReprojectionError));
            }
        }

        /// <summary>
        ///     No documentation.
        /// </summary>
        public int TiePointCount
        {
            get { return this.tiePointCount; }
            set
            {
                // The int is boxed and compared by value. Assigning 0 to a fresh instance raises
                // nothing, because the field already holds 0.
                if (Object.Equals(value, this.tiePointCount))
                {
                    return;
                }

                this.tiePointCount = value;

                this.RaisePropertyChangedEvent(nameof(TiePointCount));
            }
        }

        /// <summary>
        ///     No documentation.
        /// </summary>
        public IGNSSInstrumentSetup GNSSInstrumentSetup
        {
            get { return this.gNSSInstrumentSetup; }
            set
            {
                // This is a reference comparison, so only assigning a different setup object or
                // null counts as a change.
                if (value == this.gNSSInstrumentSetup)
                {
                    return;
                }

                this.gNSSInstrumentSetup = value;

                this.RaisePropertyChangedEvent(nameof(GNSSInstrumentSetup));
            }
        }

        /// <summary>
        ///     No documentation.
        /// </summary>
        public Vector3D LeverArm
        {
            get { return this.leverArm; }
            set
            {
                if (Object.Equals(value, this.leverArm))
                {
                    return;
                }

                // The field is written before the event is raised, so any handler that reads
                // LeverArm sees the new vector.
                this.leverArm = value;

                this.RaisePropertyChangedEvent(nameof(LeverArm));
            }
        }

        /// <inheritdoc />
        public Boolean Equals(ICameraPose other)
        {
            // Equality is decided by CameraPoseMetadata.AreEqual rather than by this class's own
            // fields.
            return CameraPoseMetadata.AreEqual(this, other);
        }
        /// <inheritdoc cref="IGroupable.HasTechnicalPoint" />
        public bool HasTechnicalPoint => this.TechnicalPoint != null;
        /// <summary>
        ///     The attitude of the camera.
        /// </summary>
        public Matrix4D SourceAttitude => ((ICameraPose)BoxedObject).SourceAttitude;
        /// <summary>
        ///     The CRS in which the SourceMatrix is defined.
        /// </summary>
        public ICoordinateReferenceSystem SourceAttitudeCRS => TryBoxAdditional((ICoordinateReferenceSystem)((ICameraPose)BoxedObject).SourceAttitudeCRS);
        /// <summary>
        ///     The quality of the source attitude.
        /// </summary>
        public IQuality SourceAttitudeQuality => TryBoxAdditional((IQuality)((ICameraPose)BoxedObject).SourceAttitudeQuality);
        /// <summary>
        ///     The source position of the camera.
        /// </summary>
        public IPosition SourcePosition => TryBoxAdditional((IPosition)((ICameraPose)BoxedObject).SourcePosition);
        /// <summary>
        ///     The source technical point of the camera.
        /// </summary>
        public ITechnicalPoint SourceTechnicalPoint => TryBoxAdditional((ITechnicalPoint)((ICameraPose)BoxedObject).SourceTechnicalPoint);
    }
}
