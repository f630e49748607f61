using System.CodeDom.Compiler;
using System;
using System.Collections.Generic;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Serialization;
using Alrinor.Sprout.Utility;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(CassiniSoldnerMetadata))]
    public class CassiniSoldnerViewModel : ProjectionParamViewModel, IValidationRuleProvider, ICassiniSoldner, IMetadataProvider, IEquatable<ICassiniSoldner>
    {
        double falseE;

        double falseN;

        double phi0;

        double lambda0;

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.NotNaN(this, ((Expression<Func<double>>)(() => this.FalseE)));
            yield return ValidationRuleContainer.NotNaN(this, ((Expression<Func<double>>)(() => this.FalseN)));
            yield return ValidationRuleContainer.NotNaN(this, ((Expression<Func<double>>)(() => this.Lambda0)));
            yield return ValidationRuleContainer.NotNaN(this, ((Expression<Func<double>>)(() => this.Phi0)));
        }

        public CassiniSoldnerViewModel (Alrinor.Sprout.Dom.CoordinateSystems.Projections.CassiniSoldner boxedObject)
            :this()
        {
            if (boxedObject == null) 
            {
                throw new ArgumentNullException("boxedObject");
            }
            ((DomainViewModelBase)this).BoxedObject = boxedObject;
        }

        protected CassiniSoldnerViewModel()
            :base()
        {
        }

        public double FalseE
        {
            get
            {
                return falseE;
            }
            set
            {
                if (!object.Equals(value, falseE))
                {
                	falseE = value; 
                	RaisePropertyChangedEvent("FalseE");
                }
            }
        }

        public double FalseN
        {
            get
            {
                return falseN;
            }
            set
            {
                if (!object.Equals(value, falseN))
                {
                	falseN = value; 
                	RaisePropertyChangedEvent("FalseN");
                }
            }
        }

        public double Phi0
        {
            get
            {
                return phi0;
            }
            set
            {
                if (!object.Equals(value, phi0))
                {
                	phi0 = value; 
                	RaisePropertyChangedEvent("Phi0");
                }
            }
        }

        public double Lambda0
        {
            get
            {
                return lambda0;
            }
            set
            {
                if (!object.Equals(value, lambda0))
                {
                	lambda0 = value; 
                	RaisePropertyChangedEvent("Lambda0");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is same as the specified object.
        /// </summary>
        public bool Equals( Alrinor.Sprout.Dom.CoordinateSystems.Projections.ICassiniSoldner other)
        {
            return CassiniSoldnerMetadata.AreEqual(this, other);
        }
    }
}
