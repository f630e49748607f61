using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ObliqueMercatorMetadata))]
    public class ObliqueMercatorViewModel : ProjectionParamViewModel, IValidationRuleProvider, IObliqueMercator, IMetadataProvider, IEquatable<IObliqueMercator>
    {
        private double falseE;
        private double falseN;
        private double phi0;
        private double lambda0;
        private double scale;
        private double angle;
        private Lazy<EnumViewModel> angleKindViewModel;
        private AngleKind angleKind;

        protected ObliqueMercatorViewModel()
        {
            this.angleKindViewModel = new Lazy<EnumViewModel>(this.CreateAngleKindViewModel);
        }

        public ObliqueMercatorViewModel(ObliqueMercator boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        public double FalseE
        {
            get
            {
                return this.falseE;
            }

            set
            {
                if (!object.Equals(value, this.falseE))
                {
                    this.falseE = value;
                    this.RaisePropertyChangedEvent("FalseE");
                }
            }
        }

        public double FalseN
        {
            get
            {
                return this.falseN;
            }

            set
            {
                if (!object.Equals(value, this.falseN))
                {
                    this.falseN = value;
                    this.RaisePropertyChangedEvent("FalseN");
                }
            }
        }

        public double Phi0
        {
            get
            {
                return this.phi0;
            }

            set
            {
                if (!object.Equals(value, this.phi0))
                {
                    this.phi0 = value;
                    this.RaisePropertyChangedEvent("Phi0");
                }
            }
        }

        public double Lambda0
        {
            get
            {
                return this.lambda0;
            }

            set
            {
                if (!object.Equals(value, this.lambda0))
                {
                    this.lambda0 = value;
                    this.RaisePropertyChangedEvent("Lambda0");
                }
            }
        }

        public double Scale
        {
            get
            {
                return this.scale;
            }

            set
            {
                if (!object.Equals(value, this.scale))
                {
                    this.scale = value;
                    this.RaisePropertyChangedEvent("Scale");
                }
            }
        }

        public double Angle
        {
            get
            {
                return this.angle;
            }

            set
            {
                if (!object.Equals(value, this.angle))
                {
                    this.angle = value;
                    this.RaisePropertyChangedEvent("Angle");
                }
            }
        }

        ///<summary>
        ///AngleKindの列挙型ビューモデル
        ///</summary>
        public EnumViewModel AngleKindViewModel
        {
            get
            {
                return this.angleKindViewModel.Value;
            }
        }

        public AngleKind AngleKind
        {
            get
            {
                return this.angleKind;
            }

            set
            {
                this.angleKind = value;
                this.RaisePropertyChangedEvent("AngleKind");

                if (this.angleKindViewModel.IsValueCreated)
                {
                    this.angleKindViewModel.Value.Value = this.angleKind;
                }
            }
        }

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.NotNaN(this, (Expression<Func<double>>)(() => FalseE));
            yield return ValidationRuleContainer.NotNaN(this, (Expression<Func<double>>)(() => FalseN));
            yield return ValidationRuleContainer.NotNaN(this, (Expression<Func<double>>)(() => Lambda0));
            yield return ValidationRuleContainer.NotNaN(this, (Expression<Func<double>>)(() => Phi0));
            yield return ValidationRuleContainer.NotNaN(this, (Expression<Func<double>>)(() => Angle));
            yield return ValidationRuleContainer.NotNaN(this, (Expression<Func<double>>)(() => Scale));
            yield return ValidationRuleContainer.Simple(this, (Expression<Func<AngleKind>>)(() => AngleKind), this.ValidateAngleKind);
        }

        private string ValidateAngleKind()
        {
            if (this.AngleKind == default(AngleKind))
            {
                return Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Set;
            }

            return null;
        }

        private void UpdateAngleKind(object sender, PropertyChangedEventArgs e)
        {
            this.angleKind = (AngleKind)this.angleKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("AngleKind");
        }

        private EnumViewModel CreateAngleKindViewModel()
        {
            var viewModel = new EnumViewModel(typeof(AngleKind), this.angleKind);
            viewModel.PropertyChanged += this.UpdateAngleKind;
            return viewModel;
        }

        public bool Equals(IObliqueMercator other)
        {
            return ObliqueMercatorMetadata.AreEqual(this, other);
        }
    }
}
