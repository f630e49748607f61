namespace Alrinor.Sprout.Dom.Windows.Cogo.Applications
{
   using System;
   using System.Collections.Generic;
   using System.CodeDom.Compiler;
   using Alrinor.Sprout.ComponentModel;
   using System.ComponentModel;
   using System.ComponentModel.Composition;
   using Alrinor.Sprout.ComponentModel.ViewModels;
   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Dom.Cogo;
   using Alrinor.Sprout.Dom.Cogo.Applications;
   using Alrinor.Sprout.Dom.Tps;
   using Alrinor.Sprout.Geometry;
   using Alrinor.Sprout.Geometry.Contracts;
   using Alrinor.Sprout.Math;
   using Alrinor.Sprout.Model;
   using Alrinor.Sprout.Model.Windows;
   using Caliburn.Micro;
   using Tasks = System.Threading.Tasks;
   using __BC502C__ = Alrinor.Sprout.Dom.Cogo.Applications.CogoForwardIntersectionParameter;

   /// <summary>
   /// <see cref="__BC502C__"/> Viewmodel.
   /// </summary>
   [MetadataType(typeof(CogoForwardIntersectionParameterMetadata))]
   [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   public class CogoForwardIntersectionParameterViewModel : CogoParameterViewModel, ICogoForwardIntersectionParameter
   {
      private Lazy<EnumViewModel> heightCalculationKindViewModel;
      private CogoHeightCalculationKind heightCalculationKind;
      private List<IMeasurement> measurements;
       private List<TPSMeasurementFlags> measurementFlags;
      
      #region Constructor
      
      /// <summary>
      /// Initializes a new instance of the <see cref="CogoForwardIntersectionParameterViewModel"/> class.
      /// </summary>
      public CogoForwardIntersectionParameterViewModel(CogoForwardIntersectionParameter boxedObject) : this()
      {
         if (boxedObject is null)
            throw new ArgumentNullException(nameof(boxedObject));
         
         BoxedObject = boxedObject;
      }
      
      /// <summary>
      /// Initializes a new instance of the <see cref="CogoForwardIntersectionParameterViewModel"/> class.
      /// </summary>
      protected CogoForwardIntersectionParameterViewModel() : base()
      {
         heightCalculationKind = CogoHeightCalculationKind.HeightDifferenceAndHeightPoints;
         measurements = new List<IMeasurement>();
         measurementFlags = new List<TPSMeasurementFlags>();
         
         heightCalculationKindViewModel = new Lazy<EnumViewModel>(CreateHeightCalculationKindViewModel);
      }
      
      #endregion Constructor
      
      #region Properties
      
      public EnumViewModel HeightCalculationKindViewModel => heightCalculationKindViewModel.Value;
      
      /// <summary>
      /// Gets or sets the value of the <see cref="HeightCalculationKind"/> property.
      /// </summary>
      public CogoHeightCalculationKind HeightCalculationKind
      {
         get => heightCalculationKind;
         set
         {
            heightCalculationKind = value;
            // Change notifications for the viewmodel.
            RaisePropertyChangedEvent(nameof(HeightCalculationKind));
            if (heightCalculationKindViewModel.IsValueCreated)
               heightCalculationKindViewModel.Value.Value = heightCalculationKind;
         }
      }
      
      /// <summary>
      /// Gets or sets the value of the <see cref="Measurements"/> property.
      /// </summary>
      public List<IMeasurement> Measurements
      {
         get => measurements;
         private set
         {
            if (!Equals(value, measurements))
            {
               measurements = value;
               RaisePropertyChangedEvent(nameof(Measurements));
            }
            
         }
      }
      
      /// <summary>
      /// Gets or sets the value of the <see cref="MeasurementFlags"/> property.
      /// </summary>
      public List<TPSMeasurementFlags> MeasurementFlags
      {
         get => measurementFlags;
         private set
         {
            if (!Equals(value, measurementFlags))
            {
               measurementFlags = value;
               RaisePropertyChangedEvent(nameof(MeasurementFlags));
            }
            
         }
      }
			
      #endregion Properties
      #region Methods
      
      #region Methods.Public
      
      public bool Equals(ICogoForwardIntersectionParameter other) => CogoForwardIntersectionParameterMetadata.AreEqual(this, other);
      
      #endregion Methods.Public
      #region Methods.Private
      
      private void UpdateHeightCalculationKind(object sender, PropertyChangedEventArgs e)
      {
         heightCalculationKind = (CogoHeightCalculationKind)heightCalculationKindViewModel.Value.Value;
         RaisePropertyChangedEvent(nameof(HeightCalculationKind));
      }
      
      private EnumViewModel CreateHeightCalculationKindViewModel()
      {
         var viewModel = new EnumViewModel(typeof(CogoHeightCalculationKind), heightCalculationKind);
         viewModel.PropertyChanged += UpdateHeightCalculationKind;
         return viewModel;
      }
      #endregion Methods.Private
      #endregion Methods
   }
}
