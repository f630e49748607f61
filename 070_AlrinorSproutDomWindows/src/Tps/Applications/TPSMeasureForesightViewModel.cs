using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Tps.Applications
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(TPSMeasureForesightMetadata))]
    public class TPSMeasureForesightViewModel : SproutDomainViewModel, ITPSMeasureForesight
    {
        List<ITPSMeasureForesightObservation> observations;

        public TPSMeasureForesightViewModel(TPSMeasureForesight boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            BoxedObject = boxedObject;
        }

        protected TPSMeasureForesightViewModel()
        {
            observations = new List<ITPSMeasureForesightObservation>();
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

        public bool Equals(ITPSMeasureForesight other)
        {
            return TPSMeasureForesightMetadata.AreEqual(this, other);
        }
    }
}
