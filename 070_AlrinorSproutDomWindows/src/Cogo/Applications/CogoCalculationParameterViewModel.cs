namespace Alrinor.Sprout.Dom.Windows.Cogo.Applications
{
   using System;
   using System.CodeDom.Compiler;
   using Alrinor.Sprout.ComponentModel;
   using System.ComponentModel;
   using System.ComponentModel.Composition;
   using Alrinor.Sprout.ComponentModel.ViewModels;
   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Dom.Cogo;
   using Alrinor.Sprout.Dom.Cogo.Applications;
   using Alrinor.Sprout.Geometry;
   using Alrinor.Sprout.Geometry.Contracts;
   using Alrinor.Sprout.Math;
   using Alrinor.Sprout.Model;
   using Alrinor.Sprout.Model.Windows;
   using Caliburn.Micro;
   using Tasks = System.Threading.Tasks;
   using __BC502C__ = Alrinor.Sprout.Dom.Cogo.Applications.CogoCalculationParameter;

   /// <summary>
   /// <see cref="__BC502C__"/> Viewmodel.
   /// </summary>
   [MetadataType(typeof(CogoCalculationParameterMetadata))]
   [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   public abstract class CogoCalculationParameterViewModel : CogoParameterViewModel, ICogoCalculationParameter
   {
      private Lazy<EnumViewModel> heightCalculationKindViewModel;
      private CogoHeightCalculationKind heightCalculationKind;
      private Alrinor.Sprout.Geometry.Contracts.IPoint3 heightPoint1;
      private Alrinor.Sprout.Geometry.Contracts.IPoint3 heightPoint2;
      private double heightDifference1;
      private double heightDifference2;
      private double heightOffset1;
      private double heightOffset2;
      private double slopeDistance1;
      private double slopeDistance2;
      private double elevationAngle1;
      private double elevationAngle2;
      
      #region Constructor
      
      /// <summary>
      /// Initializes a new instance of the <see cref="CogoCalculationParameterViewModel"/> class.
      /// </summary>
      protected CogoCalculationParameterViewModel() : base()
      {
         heightCalculationKind = CogoHeightCalculationKind.HeightDifferenceAndHeightPoints;
         heightDifference1 = double.NaN;
         heightDifference2 = double.NaN;
         heightOffset1 = double.NaN;
         heightOffset2 = double.NaN;
         slopeDistance1 = double.NaN;
         slopeDistance2 = double.NaN;
         elevationAngle1 = double.NaN;
         elevationAngle2 = double.NaN;
         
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
      /// Gets or sets the value of the <see cref="HeightPoint1"/> property.
      /// </summary>
      public Alrinor.Sprout.Geometry.Contracts.IPoint3 HeightPoint1
      {
         get => heightPoint1;
         set
         {
            if (!Equals(value, heightPoint1))
            {
               heightPoint1 = value;
               RaisePropertyChangedEvent(nameof(HeightPoint1));
            }
            
         }
      }
      
      /// <summary>
      /// Gets or sets the value of the <see cref="HeightPoint2"/> property.
      /// </summary>
      public Alrinor.Sprout.Geometry.Contracts.IPoint3 HeightPoint2
      {
         get => heightPoint2;
         set
         {
            if (!Equals(value, heightPoint2))
            {
               heightPoint2 = value;
               RaisePropertyChangedEvent(nameof(HeightPoint2));
            }
            
         }
      }
      
      /// <summary>
      /// Gets or sets the value of the <see cref="HeightDifference1"/> property.
      /// </summary>
      public double HeightDifference1
      {
         get => heightDifference1;
         set
         {
            if (!Equals(value, heightDifference1))
            {
               heightDifference1 = value;
               RaisePropertyChangedEvent(nameof(HeightDifference1));
            }
            
         }
      }
      
      /// <summary>
      /// Gets or sets the value of the <see cref="HeightDifference2"/> property.
      /// </summary>
      public double HeightDifference2
      {
         get => heightDifference2;
         set
         {
            if (!Equals(value, heightDifference2))
            {
               heightDifference2 = value;
               RaisePropertyChangedEvent(nameof(HeightDifference2));
            }
            
         }
      }
      
      /// <summary>
      /// Gets or sets the value of the <see cref="HeightOffset1"/> property.
      /// </summary>
      public double HeightOffset1
      {
         get => heightOffset1;
         set
         {
            if (!Equals(value, heightOffset1))
            {
               heightOffset1 = value;
               RaisePropertyChangedEvent(nameof(HeightOffset1));
            }
            
         }
      }
      
      /// <summary>
      /// Gets or sets the value of the <see cref="HeightOffset2"/> property.
      /// </summary>
      public double HeightOffset2
      {
         get => heightOffset2;
         set
         {
            if (!Equals(value, heightOffset2))
            {
               heightOffset2 = value;
               RaisePropertyChangedEvent(nameof(HeightOffset2));
            }
            
         }
      }
      
      /// <summary>
      /// Gets or sets the value of the <see cref="SlopeDistance1"/> property.
      /// </summary>
      public double SlopeDistance1
      {
         get => slopeDistance1;
         set
         {
            if (!Equals(value, slopeDistance1))
            {
               slopeDistance1 = value;
               RaisePropertyChangedEvent(nameof(SlopeDistance1));
            }
            
         }
      }
      
      /// <summary>
      /// Gets or sets the value of the <see cref="SlopeDistance2"/> property.
      /// </summary>
      public double SlopeDistance2
      {
         get => slopeDistance2;
         set
         {
            if (!Equals(value, slopeDistance2))
            {
               slopeDistance2 = value;
               RaisePropertyChangedEvent(nameof(SlopeDistance2));
            }
            
         }
      }
      
      /// <summary>
      /// Gets or sets the value of the <see cref="ElevationAngle1"/> property.
      /// </summary>
      public double ElevationAngle1
      {
         get => elevationAngle1;
         set
         {
            if (!Equals(value, elevationAngle1))
            {
               elevationAngle1 = value;
               RaisePropertyChangedEvent(nameof(ElevationAngle1));
            }
            
         }
      }
      
      /// <summary>
      /// Gets or sets the value of the <see cref="ElevationAngle2"/> property.
      /// </summary>
      public double ElevationAngle2
      {
         get => elevationAngle2;
         set
         {
            if (!Equals(value, elevationAngle2))
            {
               elevationAngle2 = value;
               RaisePropertyChangedEvent(nameof(ElevationAngle2));
            }
            
         }
      }
			
      #endregion Properties
      #region Methods
      
      #region Methods.Public
      
      public bool Equals(ICogoCalculationParameter other) => CogoCalculationParameterMetadata.AreEqual(this, other);
      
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
