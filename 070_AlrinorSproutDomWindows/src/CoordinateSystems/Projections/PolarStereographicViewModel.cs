using System;
using System.Collections.Generic;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections
{
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataTypeAttribute(typeof(PolarStereographicMetadata))]
    public class PolarStereographicViewModel : ProjectionParamViewModel, IValidationRuleProvider, IPolarStereographic, IMetadataProvider, IEquatable<IPolarStereographic>
    {
        private double falseE;
        private double falseN;
        private double phi0;
        private double lambda0;
        private double scale;

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            PolarStereographicViewModel self = this;
            yield return ValidationRuleContainer.NotNaN(self,      () => self.FalseE);
            yield return ValidationRuleContainer.NotNaN(self,      () => self.FalseN);
            yield return ValidationRuleContainer.NotNaN(self,      () => self.Lambda0);
            yield return ValidationRuleContainer.NotNaN(self,      () => self.Phi0);
            yield return ValidationRuleContainer.NotNaN(self,      () => self.Scale);
        }
        
        public PolarStereographicViewModel(PolarStereographic boxedObject) : this()
        {
            if (boxedObject == null) throw new ArgumentNullException("boxedObject");

            BoxedObject = boxedObject;
        }

        protected PolarStereographicViewModel()
        {
        }

        public double FalseE
        {
            get { return falseE; }
            set
            {
                if (value.Equals(falseE)) return;
                falseE = value;
                RaisePropertyChangedEvent("FalseE");
            }
        }

        public double FalseN
        {
            get { return falseN; }
            set
            {
                if (value.Equals(falseN)) return;
                falseN = value;
                RaisePropertyChangedEvent("FalseN");
            }
        }

        public double Phi0
        {
            get { return phi0; }
            set
            {
                if (value.Equals(phi0)) return;
                phi0 = value;
                RaisePropertyChangedEvent("Phi0");
            }
        }

        public double Lambda0
        {
            get { return lambda0; }
            set
            {
                if (value.Equals(lambda0)) return;
                lambda0 = value;
                RaisePropertyChangedEvent("Lambda0");
            }
        }

        public double Scale
        {
            get { return scale; }
            set
            {
                if (value.Equals(scale)) return;
                scale = value;
                RaisePropertyChangedEvent("Scale");
            }
        }

        public bool Equals(IPolarStereographic other)
        {
            return PolarStereographicMetadata.AreEqual(this, other);
        }

    }
}
