using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

// ReSharper disable once CheckNamespace

namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
    /// <summary>
    /// A display model for <see cref="TerrestrialParameter"/> or its children classes.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(TerrestrialParameterMetadata))]
    public class TerrestrialParameterViewModel : SproutDomainViewModel, ITerrestrialParameter
    {
        private bool useTPSReducedMeasurement;
        private double refractionCoefficientCorrection = 0.13;
        private Lazy<EnumViewModel> refractionCoefficientCorrectionUsageViewModel;
        private ParameterUsage refractionCoefficientCorrectionUsage;
        private double scaleFactorCorrection;
        private Lazy<EnumViewModel> scaleFactorCorrectionUsageViewModel;
        private ParameterUsage scaleFactorCorrectionUsage;

        /// <summary>
        /// Initializes a new instance of the <see cref="TerrestrialParameterViewModel" /> class.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        /// <exception cref="System.ArgumentNullException">boxedObject</exception>
        public TerrestrialParameterViewModel(TerrestrialParameter boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="TerrestrialParameterViewModel" /> class from being created.
        /// </summary>
        protected TerrestrialParameterViewModel()
        {
            refractionCoefficientCorrectionUsageViewModel = new Lazy<EnumViewModel>(CreateRefractionCoefficientCorrectionUsageViewModel);
            scaleFactorCorrectionUsageViewModel = new Lazy<EnumViewModel>(CreateScaleFactorCorrectionUsageViewModel);
        }

        public bool UseTPSReducedMeasurement
        {
            get { return useTPSReducedMeasurement; }
            set
            {
                if (!object.Equals(value, useTPSReducedMeasurement))
                {
                    useTPSReducedMeasurement = value;
                    RaisePropertyChangedEvent(nameof(UseTPSReducedMeasurement));
                }
            }
        }

        public double RefractionCoefficientCorrection
        {
            get
            {
                return refractionCoefficientCorrection;
            }
            set
            {
                if (!object.Equals(value, refractionCoefficientCorrection))
                {
                    refractionCoefficientCorrection = value;
                    RaisePropertyChangedEvent(nameof(RefractionCoefficientCorrection));
                }
            }
        }

        public EnumViewModel RefractionCoefficientCorrectionUsageViewModel
        {
            get { return refractionCoefficientCorrectionUsageViewModel.Value; }
        }

        public ParameterUsage RefractionCoefficientCorrectionUsage
        {
            get
            {
                return refractionCoefficientCorrectionUsage;
            }
            set
            {
                refractionCoefficientCorrectionUsage = value;
                RaisePropertyChangedEvent(nameof(RefractionCoefficientCorrectionUsage));
                if (refractionCoefficientCorrectionUsageViewModel.IsValueCreated)
                {
                    refractionCoefficientCorrectionUsageViewModel.Value.Value = refractionCoefficientCorrectionUsage;
                }
            }
        }

        public double ScaleFactorCorrection
        {
            get
            {
                return scaleFactorCorrection;
            }
            set
            {
                if (!object.Equals(value, scaleFactorCorrection))
                {
                    scaleFactorCorrection = value;
                    RaisePropertyChangedEvent(nameof(ScaleFactorCorrection));
                }
            }
        }

        public EnumViewModel ScaleFactorCorrectionUsageViewModel
        {
            get { return scaleFactorCorrectionUsageViewModel.Value; }
        }

        public ParameterUsage ScaleFactorCorrectionUsage
        {
            get
            {
                return scaleFactorCorrectionUsage;
            }
            set
            {
                scaleFactorCorrectionUsage = value;
                RaisePropertyChangedEvent(nameof(ScaleFactorCorrectionUsage));
                if (scaleFactorCorrectionUsageViewModel.IsValueCreated)
                {
                    scaleFactorCorrectionUsageViewModel.Value.Value = scaleFactorCorrectionUsage;
                }
            }
        }

        public bool Equals(ITerrestrialParameter other)
        {
            return TerrestrialParameterMetadata.AreEqual(this, other);
        }

        private void UpdateRefractionCoefficientCorrectionUsage(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            refractionCoefficientCorrectionUsage = (ParameterUsage)refractionCoefficientCorrectionUsageViewModel.Value.Value;
            RaisePropertyChangedEvent(nameof(RefractionCoefficientCorrectionUsage));
        }

        private EnumViewModel CreateRefractionCoefficientCorrectionUsageViewModel()
        {
            var result = new EnumViewModel(typeof(ParameterUsage), refractionCoefficientCorrectionUsage);
            result.PropertyChanged += UpdateRefractionCoefficientCorrectionUsage;
            return result;
        }

        private void UpdateScaleFactorCorrectionUsage(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            scaleFactorCorrectionUsage = (ParameterUsage)scaleFactorCorrectionUsageViewModel.Value.Value;
            RaisePropertyChangedEvent(nameof(ScaleFactorCorrectionUsage));
        }

        private EnumViewModel CreateScaleFactorCorrectionUsageViewModel()
        {
            var result = new EnumViewModel(typeof(ParameterUsage), scaleFactorCorrectionUsage);
            result.PropertyChanged += UpdateScaleFactorCorrectionUsage;
            return result;
        }
    }
}
