using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Hemisphere = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere;
using Alrinor.Sprout.ComponentModel.ViewModels;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(Alrinor.Sprout.Dom.CoordinateSystems.Projections.UtmMetadata))]
    public partial class UtmViewModel: ProjectionParamViewModel, IValidationRuleProvider, IUtm, IMetadataProvider, IEquatable<IUtm>
    {
        double lambda0;
        public double Lambda0
        {
            get { return lambda0; }
            set
            {
                if (object.Equals(value, lambda0)) return; 
                lambda0 = value;
                zoneNumber = (int)(System.Math.Floor((value.ToLongitudeInUnit(Alrinor.Sprout.Math.Units.AngularUnit.DecimalDegrees) + 180) / 6) + 1);
                base.RaisePropertyChangedEvent("ZoneNumber");
                RaisePropertyChangedEvent("Lambda0");
            }
        }

        private int zoneNumber;
        public int ZoneNumber
        {
            get { return zoneNumber; }
            set
            {
                if (object.Equals(value, zoneNumber)) return; 
                zoneNumber = value;
                lambda0 = ((zoneNumber - 1) * 6.0 - 177.0).ToLongitude(Alrinor.Sprout.Math.Units.AngularUnit.DecimalDegrees);
                base.RaisePropertyChangedEvent("Lambda0");
                RaisePropertyChangedEvent("ZoneNumber");
            }
        }

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
          yield return ValidationRuleContainer.Simple(this, () => ZoneNumber, this.ValidateZoneNumber);
          yield return ValidationRuleContainer.Simple(this, () => Hemisphere, this.ValidateHemisphere);
        }

        private string ValidateHemisphere()
        {
            if (Hemisphere == Hemisphere.Undefined) return Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Set;

            return null;
        }

        private string ValidateZoneNumber()
        {
            if ((ZoneNumber < 0) || (ZoneNumber > 60)) return Alrinor.Sprout.Dom.Windows.Properties.Resources.UtmViewModel_ValidateZoneNumber_Invalid_Zone_Number;

            return null;
        }

        protected UtmViewModel()
        {
            this.hemisphereViewModel = new Lazy<EnumViewModel>(this.CreateHemisphereViewModel);
        }

        /// <inheritdoc />
        public UtmViewModel(Alrinor.Sprout.Dom.CoordinateSystems.Projections.Utm boxedObject)
          : this() 
        {
          if(boxedObject == null) throw new ArgumentNullException("boxedObject");
          BoxedObject = boxedObject;
        }

        private Lazy<EnumViewModel> hemisphereViewModel;
        public EnumViewModel HemisphereViewModel
        {
          get {
            return hemisphereViewModel.Value;
          }
        }

        private Hemisphere hemisphere;
        public Hemisphere Hemisphere
        {
          get { return hemisphere; }
          set
          {
            hemisphere = value;
            RaisePropertyChangedEvent("Hemisphere");
            if (hemisphereViewModel.IsValueCreated) hemisphereViewModel.Value.Value = hemisphere;
          }
        }

        /// <inheritdoc />
        public bool Equals(Alrinor.Sprout.Dom.CoordinateSystems.Projections.IUtm other)
        {
          return Alrinor.Sprout.Dom.CoordinateSystems.Projections.UtmMetadata.AreEqual(this, other);
        }
        /// <summary>
        /// Update the underlying hemisphere model property if the user selection changes.
        /// </summary>
        void UpdateHemisphere(object sender, PropertyChangedEventArgs e)
        {
          hemisphere = (Hemisphere)hemisphereViewModel.Value.Value;
          base.RaisePropertyChangedEvent("Hemisphere");
        }
        /// <summary>
        /// Create the hemisphere view model from the model property value
        /// </summary>
        /// <returns>Hemisphere enum view model</returns>
        private EnumViewModel CreateHemisphereViewModel()
        {
          var viewModel = new EnumViewModel(typeof(Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere), hemisphere);
          viewModel.PropertyChanged += UpdateHemisphere;
          return viewModel;
        }
    }
}
