using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.ComponentModel.Validation;
using System.CodeDom.Compiler;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(TransverseMercatorSRSMetadata))]
    public class TransverseMercatorSRSViewModel : ProjectionParamViewModel, IValidationRuleProvider, ITransverseMercatorSRS,
                                                  IMetadataProvider, IEquatable<ITransverseMercatorSRS>
    {
        #region members

        private double falseE;
        private double falseN;
        private double phi0;
        private double lambda0;
        private double scale;
        private double zoneWidth;
        private IHelmert2D shiftRotateScale;

        #endregion

        #region properties

        public double Helmert2DScale
        {
            get => ShiftRotateScale.Scale;
            set => shiftRotateScale.Scale = value;
        }

        public double ShiftEasting
        {
            get => ShiftRotateScale.Shift.Y;
            set
            {
                var shift = shiftRotateScale.Shift;
                shift.Y = value;
                shiftRotateScale.Shift = shift;
            }
        }

        public double ShiftNorthing
        {
            get => ShiftRotateScale.Shift.X;
            set
            {
                var shift = shiftRotateScale.Shift;
                shift.X = value;
                shiftRotateScale.Shift = shift;
            }
        }

        #endregion

        #region Constructors and Destructors

        public TransverseMercatorSRSViewModel(TransverseMercatorSRS boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            BoxedObject = boxedObject;
        }

        protected TransverseMercatorSRSViewModel()
        {
        }

        #endregion

        #region ITransverseMercatorSRS implementation

        public double FalseE
        {
            get => falseE;
            set
            {
                if (value.Equals(falseE))
                {
                    return;
                }

                falseE = value;

                RaisePropertyChangedEvent(nameof(FalseE));
            }
        }

        public double FalseN
        {
            get => falseN;
            set
            {
                if (value.Equals(falseN))
                {
                    return;
                }

                falseN = value;

                RaisePropertyChangedEvent(nameof(FalseN));
            }
        }

        public double Phi0
        {
            get => phi0;
            set
            {
                if (value.Equals(phi0))
                {
                    return;
                }

                phi0 = value;

                RaisePropertyChangedEvent(nameof(Phi0));
            }
        }

        public double Lambda0
        {
            get => lambda0;
            set
            {
                if (value.Equals(lambda0))
                {
                    return;
                }

                lambda0 = value;

                RaisePropertyChangedEvent(nameof(Lambda0));
            }
        }

        public double Scale
        {
            get => scale;
            set
            {
                if (value.Equals(scale))
                {
                    return;
                }

                scale = value;

                RaisePropertyChangedEvent(nameof(Scale));
            }
        }

        public double ZoneWidth
        {
            get => zoneWidth;
            set
            {
                if (value.Equals(zoneWidth))
                {
                    return;
                }

                zoneWidth = value;

                RaisePropertyChangedEvent(nameof(ZoneWidth));
            }
        }

        public IHelmert2D ShiftRotateScale
        {
            get => shiftRotateScale;
            set
            {
                if (value == shiftRotateScale)
                {
                    return;
                }

                shiftRotateScale = value;

                RaisePropertyChangedEvent("ShiftRotateScale");
            }
        }

        #endregion

        #region Implementation of IEquatable<ITransverseMercatorSRS>

        public bool Equals(ITransverseMercatorSRS other)
        {
            return TransverseMercatorSRSMetadata.AreEqual(this, other);
        }

        #endregion

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.NotNaN(this, () => FalseE);
            yield return ValidationRuleContainer.NotNaN(this, () => FalseN);
            yield return ValidationRuleContainer.NotNaN(this, () => Lambda0);
            yield return ValidationRuleContainer.NotNaN(this, () => Phi0);
            yield return ValidationRuleContainer.NotNaN(this, () => ZoneWidth);
            yield return ValidationRuleContainer.NotNaN(this, () => Scale);
            yield return ValidationRuleContainer.NotNaN(this, () => ShiftEasting);
            yield return ValidationRuleContainer.NotNaN(this, () => ShiftNorthing);
        }
    }
}
