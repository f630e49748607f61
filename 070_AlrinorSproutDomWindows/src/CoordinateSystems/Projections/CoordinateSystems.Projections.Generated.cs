/*
 * CoordinateSystems.Projections.Generated.cs
 *
 * This is a generated class and is not intended for manual editing.
 */
namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Utility;

#region Lambert

    /// <summary>
    /// This class provides an interface based view of the Lambert domain object.
    /// </summary>
    [MetadataType(typeof(LambertMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class LambertViewModel : ProjectionParamViewModel, IValidationRuleProvider, ILambert, IMetadataProvider, IEquatable<ILambert>
    {
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.NotNaN(this, () => FalseE);
            yield return ValidationRuleContainer.NotNaN(this, () => FalseN);
            yield return ValidationRuleContainer.NotNaN(this, () => Lambda0);
            yield return ValidationRuleContainer.NotNaN(this, () => Phi0);
            yield return ValidationRuleContainer.NotNaN(this, () => Phi);
            yield return ValidationRuleContainer.NotNaN(this, () => Scale);
        }

        #region enclosed fields

        double falseE;
        double falseN;
        double phi0;
        double phi;
        double lambda0;
        double scale;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of <see cref="LambertViewModel"/> that wraps the the specified <see cref="ILambert"/> instance.
        /// </summary>
        /// <param name="boxedObject">An instance of <see cref="ILambert"/> this model will wrap.</param>
        public LambertViewModel(Lambert boxedObject)
            : this() => this.BoxedObject = boxedObject ?? throw new ArgumentNullException(nameof(boxedObject));

        /// <summary>
        /// Initializes a new instance of <see cref="LambertViewModel"/> that is not yet bound to a
        /// <see cref="ILambert"/> instance.
        /// </summary>
        protected LambertViewModel()
        {
        }

        #endregion

        #region public properties

        public double FalseE
        {
            get => this.falseE;
            set
            {
                if (!Object.Equals(value, this.falseE))
                {
                    this.falseE = value;
                    this.RaisePropertyChangedEvent(nameof(FalseE));
                }
            }
        }

        public double FalseN
        {
            get => this.falseN;
            set
            {
                if (!Object.Equals(value, this.falseN))
                {
                    this.falseN = value;
                    this.RaisePropertyChangedEvent(nameof(FalseN));
                }
            }
        }

        public double Phi0
        {
            get => this.phi0;
            set
            {
                if (!Object.Equals(value, this.phi0))
                {
                    this.phi0 = value;
                    this.RaisePropertyChangedEvent(nameof(Phi0));
                }
            }
        }

        public double Phi
        {
            get => this.phi;
            set
            {
                if (!Object.Equals(value, this.phi))
                {
                    this.phi = value;
                    this.RaisePropertyChangedEvent(nameof(Phi));
                }
            }
        }

        public double Lambda0
        {
            get => this.lambda0;
            set
            {
                if (!Object.Equals(value, this.lambda0))
                {
                    this.lambda0 = value;
                    this.RaisePropertyChangedEvent(nameof(Lambda0));
                }
            }
        }

        public double Scale
        {
            get => this.scale;
            set
            {
                if (!Object.Equals(value, this.scale))
                {
                    this.scale = value;
                    this.RaisePropertyChangedEvent(nameof(Scale));
                }
            }
        }

        #endregion

        public Boolean Equals(ILambert other) => LambertMetadata.AreEqual(this, other);
    }

#endregion
}
