using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Tps.Applications
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(TPSMeasureForesightTargetMetadata))]
    public class TPSMeasureForesightTargetViewModel : SproutDomainViewModel, ITPSMeasureForesightTarget
    {
        bool isActive;
        List<ITPSMeasureForesightObservation> observations;
        ITPSReducedMeasurement reduced;

        public TPSMeasureForesightTargetViewModel(TPSMeasureForesightTarget boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            BoxedObject = boxedObject;
        }

        protected TPSMeasureForesightTargetViewModel()
        {
            observations = new List<ITPSMeasureForesightObservation>();
        }

        public IAbstractPoint AbstractPoint => TPSMeasureForesightTargetExtensions.AbstractPoint(this);

        public int CountActiveFaceOneMeasurements
        {
            get
            {
                return TPSMeasureForesightNumerics.CountActiveFaceOneMeasurements(this);
            }
        }

        public int CountActiveFaceTwoMeasurements
        {
            get
            {
                return TPSMeasureForesightNumerics.CountActiveFaceTwoMeasurements(this);
            }
        }

        public int CountActiveSets
        {
            get
            {
                return TPSMeasureForesightNumerics.CountActiveSets(this, TPSMeasureForesightNumerics.GetIsUsingFaceTwo(this));
            }
        }

        public double ReducedHorizontalAngle
        {
            get
            {
                if (reduced == null)
                {
                    return Double.NaN;
                }

                if (Double.IsNaN(ReducedOrientation))
                {
                    return reduced.HorizontalAngle;
                }

                return Angle.Subtract(reduced.HorizontalAngle, ReducedOrientation);
            }
        }

        public double ReducedOrientation
        {
            get
            {
                ITPSMeasureForesightApplication tpsMeasureForesightApplication = TPSMeasureForesightTargetExtensions.TPSMeasureForesightApplication(this);

                if (tpsMeasureForesightApplication == null)
                {
                    return Double.NaN;
                }

                return tpsMeasureForesightApplication.ReducedOrientation;
            }
        }

        public int SetCount
        {
            get
            {
                return observations.Count(o => o.IsActive);
            }
        }

        public ITechnicalPoint TechnicalPoint
        {
            get
            {
                if (reduced != null)
                {
                    return reduced.TargetTechnicalPoint();
                }

                if (observations == null || observations.Count == 0)
                {
                    return null;
                }

                ITPSMeasureForesightObservation o = observations.FirstOrDefault(
                    obs => obs.FaceOne != null && obs.FaceTwo != null);

                if (o == null)
                {
                    return null;
                }

                return o.FaceOne != null ? o.FaceOne.TargetTechnicalPoint() : o.FaceTwo.TargetTechnicalPoint();
            }
        }

        public bool IsActive
        {
            get
            {
                return isActive;
            }

            set
            {
                if (value != isActive)
                {
                    isActive = value;

                    RaisePropertyChangedEvent(nameof(IsActive));
                }
            }
        }

        public List<ITPSMeasureForesightObservation> Observations
        {
            get
            {
                return observations;
            }

            private set
            {
                if (!Equals(value, observations))
                {
                    observations = value;

                    RaisePropertyChangedEvent(nameof(Observations));
                }
            }
        }

        public ITPSReducedMeasurement Reduced
        {
            get
            {
                return reduced;
            }

            set
            {
                if (value != reduced)
                {
                    reduced = value;

                    RaisePropertyChangedEvent(nameof(Reduced));
                }
            }
        }

        public int TotalActiveObservations => CountActiveFaceOneMeasurements + CountActiveFaceTwoMeasurements;

        public bool Equals(ITPSMeasureForesightTarget other)
        {
            return TPSMeasureForesightTargetMetadata.AreEqual(this, other);
        }
    }
}
