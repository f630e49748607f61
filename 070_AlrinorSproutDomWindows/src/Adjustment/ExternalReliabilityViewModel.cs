using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
   [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   [MetadataType(typeof (ExternalReliabilityMetadata))]
   public partial class ExternalReliabilityViewModel : SproutDomainViewModel, IExternalReliability, IMetadataProvider, IEquatable<IExternalReliability>
   {
      protected ExternalReliabilityViewModel()
      {
         this.reasonXViewModel = new Lazy<EnumViewModel>(this.CreateReasonXViewModel);
         this.reasonYViewModel = new Lazy<EnumViewModel>(this.CreateReasonYViewModel);
         this.reasonZViewModel = new Lazy<EnumViewModel>(this.CreateReasonZViewModel);
      }

      public ExternalReliabilityViewModel(ExternalReliability boxedObject)
        : this()
      {
        if (boxedObject == (ExternalReliability) null)
          throw new ArgumentNullException("boxedObject");
        this.BoxedObject = (IDomainObject) boxedObject;
      }

      private double externalReliabilityX;

      public double ExternalReliabilityX
      {
        get
        {
          return this.externalReliabilityX;
        }
        set
        {
          if (object.Equals((object) value, (object) this.externalReliabilityX))
            return;
          this.externalReliabilityX = value;
          this.RaisePropertyChangedEvent("ExternalReliabilityX");
        }
      }

      private Lazy<EnumViewModel> reasonXViewModel;
      public EnumViewModel ReasonXViewModel
      {
        get
        {
          return this.reasonXViewModel.Value;
        }
      }

      private ExternalReliabilityReason reasonX;

      public ExternalReliabilityReason ReasonX
      {
        get
        {
          return this.reasonX;
        }
        set
        {
          this.reasonX = value;
          this.RaisePropertyChangedEvent("ReasonX");
          if (!this.reasonXViewModel.IsValueCreated)
            return;
          this.reasonXViewModel.Value.Value = (object) this.reasonX;
        }
      }

      private string reasonSourceX;

      public string ReasonSourceX
      {
        get
        {
          return this.reasonSourceX;
        }
        set
        {
          if (object.Equals((object) value, (object) this.reasonSourceX))
            return;
          this.reasonSourceX = value;
          this.RaisePropertyChangedEvent("ReasonSourceX");
        }
      }

      private string reasonTargetX;

      public string ReasonTargetX
      {
        get
        {
          return this.reasonTargetX;
        }
        set
        {
          if (object.Equals((object) value, (object) this.reasonTargetX))
            return;
          this.reasonTargetX = value;
          this.RaisePropertyChangedEvent("ReasonTargetX");
        }
      }

      private double externalReliabilityY;

      public double ExternalReliabilityY
      {
        get
        {
          return this.externalReliabilityY;
        }
        set
        {
          if (object.Equals((object) value, (object) this.externalReliabilityY))
            return;
          this.externalReliabilityY = value;
          this.RaisePropertyChangedEvent("ExternalReliabilityY");
        }
      }

      private Lazy<EnumViewModel> reasonYViewModel;
      public EnumViewModel ReasonYViewModel
      {
        get
        {
          return this.reasonYViewModel.Value;
        }
      }

      private ExternalReliabilityReason reasonY;

      public ExternalReliabilityReason ReasonY
      {
        get
        {
          return this.reasonY;
        }
        set
        {
          this.reasonY = value;
          this.RaisePropertyChangedEvent("ReasonY");
          if (!this.reasonYViewModel.IsValueCreated)
            return;
          this.reasonYViewModel.Value.Value = (object) this.reasonY;
        }
      }

      private string reasonSourceY;

      public string ReasonSourceY
      {
        get
        {
          return this.reasonSourceY;
        }
        set
        {
          if (object.Equals((object) value, (object) this.reasonSourceY))
            return;
          this.reasonSourceY = value;
          this.RaisePropertyChangedEvent("ReasonSourceY");
        }
      }

      private string reasonTargetY;

      public string ReasonTargetY
      {
        get
        {
          return this.reasonTargetY;
        }
        set
        {
          if (object.Equals((object) value, (object) this.reasonTargetY))
            return;
          this.reasonTargetY = value;
          this.RaisePropertyChangedEvent("ReasonTargetY");
        }
      }

      private double externalReliabilityZ;

      public double ExternalReliabilityZ
      {
        get
        {
          return this.externalReliabilityZ;
        }
        set
        {
          if (object.Equals((object) value, (object) this.externalReliabilityZ))
            return;
          this.externalReliabilityZ = value;
          this.RaisePropertyChangedEvent("ExternalReliabilityZ");
        }
      }

      private Lazy<EnumViewModel> reasonZViewModel;
      public EnumViewModel ReasonZViewModel
      {
        get
        {
          return this.reasonZViewModel.Value;
        }
      }

      private ExternalReliabilityReason reasonZ;

      public ExternalReliabilityReason ReasonZ
      {
        get
        {
          return this.reasonZ;
        }
        set
        {
          this.reasonZ = value;
          this.RaisePropertyChangedEvent("ReasonZ");
          if (!this.reasonZViewModel.IsValueCreated)
            return;
          this.reasonZViewModel.Value.Value = (object) this.reasonZ;
        }
      }

      private string reasonSourceZ;

      public string ReasonSourceZ
      {
        get
        {
          return this.reasonSourceZ;
        }
        set
        {
          if (object.Equals((object) value, (object) this.reasonSourceZ))
            return;
          this.reasonSourceZ = value;
          this.RaisePropertyChangedEvent("ReasonSourceZ");
        }
      }

      private string reasonTargetZ;

      public string ReasonTargetZ
      {
        get
        {
          return this.reasonTargetZ;
        }
        set
        {
          if (object.Equals((object) value, (object) this.reasonTargetZ))
            return;
          this.reasonTargetZ = value;
          this.RaisePropertyChangedEvent("ReasonTargetZ");
        }
      }

      public bool Equals(IExternalReliability other)
      {
        return ExternalReliabilityMetadata.AreEqual((IExternalReliability) this, other);
      }

    /// <summary>
    /// Handler for change events of reasonXViewModel.
    /// Updates reasonX whenever the view model was changed.
    /// Raises a property changed event for ReasonX.
    /// </summary>
    private void UpdateReasonX(object sender, PropertyChangedEventArgs e)
    {
      this.reasonX = (ExternalReliabilityReason) this.reasonXViewModel.Value.Value;
      this.RaisePropertyChangedEvent("ReasonX");
    }

    /// <summary>
    /// Method for the creation of reasonXViewModel.
    /// Adds a <see cref="PropertyChangedEventHandler"/> to the created view model to register change events.
    /// </summary>
    /// <returns>Returns the created <see cref="EnumViewModel"/>.</returns>
    private EnumViewModel CreateReasonXViewModel()
    {
      var viewModel = new EnumViewModel(typeof (ExternalReliabilityReason), (object) this.reasonX);
      viewModel.PropertyChanged += new PropertyChangedEventHandler(this.UpdateReasonX);
      return viewModel;
    }

    /// <summary>
    /// Handler for change events of reasonYViewModel.
    /// Updates reasonY whenever the view model was changed.
    /// Raises a property changed event for ReasonY.
    /// </summary>
    private void UpdateReasonY(object sender, PropertyChangedEventArgs e)
    {
      this.reasonY = (ExternalReliabilityReason) this.reasonYViewModel.Value.Value;
      this.RaisePropertyChangedEvent("ReasonY");
    }

    /// <summary>
    /// Method for the creation of reasonYViewModel.
    /// Adds a <see cref="PropertyChangedEventHandler"/> to the created view model to register change events.
    /// </summary>
    /// <returns>Returns the created <see cref="EnumViewModel"/>.</returns>
    private EnumViewModel CreateReasonYViewModel()
    {
      var viewModel = new EnumViewModel(typeof (ExternalReliabilityReason), (object) this.reasonY);
      viewModel.PropertyChanged += new PropertyChangedEventHandler(this.UpdateReasonY);
      return viewModel;
    }

    /// <summary>
    /// Handler for change events of reasonZViewModel.
    /// Updates reasonZ whenever the view model was changed.
    /// Raises a property changed event for ReasonZ.
    /// </summary>
    private void UpdateReasonZ(object sender, PropertyChangedEventArgs e)
    {
      this.reasonZ = (ExternalReliabilityReason) this.reasonZViewModel.Value.Value;
      this.RaisePropertyChangedEvent("ReasonZ");
    }

    /// <summary>
    /// Method for the creation of reasonZViewModel.
    /// Adds a <see cref="PropertyChangedEventHandler"/> to the created view model to register change events.
    /// </summary>
    /// <returns>Returns the created <see cref="EnumViewModel"/>.</returns>
    private EnumViewModel CreateReasonZViewModel()
    {
      var viewModel = new EnumViewModel(typeof (ExternalReliabilityReason), (object) this.reasonZ);
      viewModel.PropertyChanged += new PropertyChangedEventHandler(this.UpdateReasonZ);
      return viewModel;
    }

   }
}
