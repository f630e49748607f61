namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections
{
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;


    /// <summary>
    /// Canonical Double Stereographic
    /// </summary>
    [MetadataType(typeof(DoubleStereographicMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class DoubleStereographicViewModel : ProjectionParamViewModel, IValidationRuleProvider, IDoubleStereographic, IMetadataProvider, IEquatable<IDoubleStereographic>
    {
        private double falseE;

        private double falseN;

        private double phi0;

        private double lambda0;

        private double scale;
        /// <summary>
        /// Implements <see cref="IValidationRuleProvider.GetValidationRules"/>
        /// </summary>
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            {
                var instance = this;
                yield return ValidationRuleContainer.NotNaN(instance, () => instance.FalseE);
                yield return ValidationRuleContainer.NotNaN(instance, () => instance.FalseN);
                yield return ValidationRuleContainer.NotNaN(instance, () => instance.Lambda0);
                yield return ValidationRuleContainer.NotNaN(instance, () => instance.Phi0);
                yield return ValidationRuleContainer.NotNaN(instance, () => instance.Scale);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleStereographicViewModel"/> class from an object of type <see cref="DoubleStereographic"/>
        /// </summary>
        /// <param name="boxedObject">The connected <see cref="DoubleStereographic"/> object.</param>
        public DoubleStereographicViewModel(Alrinor.Sprout.Dom.CoordinateSystems.Projections.DoubleStereographic boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new System.ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleStereographicViewModel"/> class.
        /// </summary>
        protected DoubleStereographicViewModel()
        {
        }

        /// <summary>
        /// Gets or sets the FalseE
        /// </summary>
        public double FalseE
        {
            get
            {
                return this.falseE;
            }
            set
            {
                if (object.Equals(value, this.falseE))
                {
                    return;
                }

                this.falseE = value;
                this.RaisePropertyChangedEvent("FalseE");
            }
        }

        /// <summary>
        /// Gets or sets the FalseN
        /// </summary>
        public double FalseN
        {
            get
            {
                return this.falseN;
            }
            set
            {
                if (object.Equals(value, this.falseN))
                {
                    return;
                }

                this.falseN = value;
                this.RaisePropertyChangedEvent("FalseN");
            }
        }

        /// <summary>
        /// Gets or sets the Phi0
        /// </summary>
        public double Phi0
        {
            get
            {
                return this.phi0;
            }
            set
            {
                if (object.Equals(value, this.phi0))
                {
                    return;
                }

                this.phi0 = value;
                this.RaisePropertyChangedEvent("Phi0");
            }
        }

        /// <summary>
        /// Gets or sets the Lambda0
        /// </summary>
        public double Lambda0
        {
            get
            {
                return this.lambda0;
            }
            set
            {
                if (object.Equals(value, this.lambda0))
                {
                    return;
                }

                this.lambda0 = value;
                this.RaisePropertyChangedEvent("Lambda0");
            }
        }

        /// <summary>
        /// Gets or sets the Scale
        /// </summary>
        public double Scale
        {
            get
            {
                return this.scale;
            }
            set
            {
                if (object.Equals(value, this.scale))
                {
                    return;
                }

                this.scale = value;
                this.RaisePropertyChangedEvent("Scale");
            }
        }

        /// <summary>
        /// Returns true if the two instances are equal.
        /// </summary>
        /// <param name="other"> The other instance to compare. </param>
        /// <returns>True if both instances are equal.</returns>
        public bool Equals(IDoubleStereographic other)
        {
            return DoubleStereographicMetadata.AreEqual(this, other);
        }
    }
}
