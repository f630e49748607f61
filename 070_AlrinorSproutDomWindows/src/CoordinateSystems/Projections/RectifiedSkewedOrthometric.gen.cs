using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections
{
    /// <summary>
    /// The RectifiedSkewedOrthometric is a dom Windows implementation for the <see cref="RectifiedSkewedOrthometric"/>.
    /// </summary>
    [Alrinor.Sprout.Model.MetadataType(typeof(RectifiedSkewedOrthometricMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
    public class RectifiedSkewedOrthometricViewModel : ProjectionParamViewModel, IValidationRuleProvider, IRectifiedSkewedOrthometric
    {
              
        private AngleKind rectifyKind = AngleKind.Reference;      
        private EnumViewModel rectifyKindViewModel ;
              
        private double falseE = 0;
        
        private double falseN = 0;
        
        private double phi0 = 0;
        
        private double lambda0 = 0;
        
        private double scale;
        
        private double angle = 0;
              
        private Lazy<EnumViewModel> angleKindViewModel ;       
        private AngleKind angleKind = AngleKind.Reference; 

        private bool rectify;

        [Required(ErrorMessageResourceType = typeof(ComponentModel.Properties.Resources), ErrorMessageResourceName = "ValidationRule_Must_Be_Set")]
        [AllowedEnumRange(new object[] { AngleKind.DirectionX, AngleKind.DirectionY })]
		public AngleKind RectifyKind
		{ 
		    get 
		    {
                if (rectifyKind == AngleKind.Reference)
                {
                    rectifyKind = rectify ? AngleKind.DirectionY : AngleKind.DirectionX;
                }

		        return rectifyKind; 
            }
		    set
		    {
                rectifyKind = value;
		        rectify = rectifyKind == AngleKind.DirectionY;
                RaisePropertyChangedEvent(nameof(Rectify));
                RaisePropertyChangedEvent(nameof(RectifyKind));
                RectifyKindViewModel.Value = rectifyKind;
            }
        }
              
        
		[AllowedEnumRange(new object[] { AngleKind.DirectionX, AngleKind.DirectionY })]
		[Display(ResourceType = typeof(Dom.Properties.Resources), Name = "UnitsNames_Length")]  
		public EnumViewModel RectifyKindViewModel
		{ 
		    get 
		    { 
		        if (rectifyKindViewModel == null)
		        {
		            rectifyKindViewModel = new EnumViewModel(typeof(AngleKind), RectifyKind);
		            rectifyKindViewModel.DisplayPredicate = RectifyKindPredicate;
		            rectifyKindViewModel.PropertyChanged += UpdateRectifyKind;	            
                }

		        return rectifyKindViewModel; 
            }		        
        }
               
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.NotNaN(this, () => FalseE);
            yield return ValidationRuleContainer.NotNaN(this, () => FalseN);
            yield return ValidationRuleContainer.NotNaN(this, () => Lambda0);
            yield return ValidationRuleContainer.NotNaN(this, () => Phi0);
            yield return ValidationRuleContainer.NotNaN(this, () => Angle);
            yield return ValidationRuleContainer.NotNaN(this, () => Scale);

            yield return ValidationRuleContainer.Simple(this, ()=>AngleKind, ValidateAngleKind);
        }

        private static bool RectifyKindPredicate(object arg)
        {
            return (AngleKind)arg != AngleKind.Reference;
        }
        
        private void UpdateRectifyKind(object sender, PropertyChangedEventArgs e)
		{   
            RectifyKind = (AngleKind)rectifyKindViewModel.Value; 
		}

        private string ValidateAngleKind() 
		{     
            if (AngleKind == AngleKind.Reference)
            {
                return ComponentModel.Properties.Resources.ValidationRule_Must_Be_Set;
            }

            return null; 
		}

        /// <summary>
		/// Initialized a new instance of <see cref="RectifiedSkewedOrthometric"/>.
		/// </summary>
		/// <param name="boxedObject"> The boxed object. </param>
		public RectifiedSkewedOrthometricViewModel(RectifiedSkewedOrthometric boxedObject)
			: this()
		{
			if (boxedObject == null) 
			{
			    throw new ArgumentNullException("boxedObject");
			}

			BoxedObject = boxedObject;
		}
		
		/// <summary>
		/// Initialized a new instance of <see cref="RectifiedSkewedOrthometric"/>.
		/// </summary>
		protected RectifiedSkewedOrthometricViewModel()
		{
		    angleKindViewModel = new Lazy<EnumViewModel>(CreateAngleKindViewModel);
        }
        	
      					
				
		/// <inheritdoc cref="IRectifiedSkewedOrthometric.FalseE" />	
		[Range(double.MinValue, double.MaxValue)]
		public double FalseE
        {
            get { return falseE; }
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
              					
				
		/// <inheritdoc cref="IRectifiedSkewedOrthometric.FalseN" />	
		[Range(double.MinValue, double.MaxValue)]
		public double FalseN
        {
            get { return falseN; }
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
              					
				
		/// <inheritdoc cref="IRectifiedSkewedOrthometric.Phi0" />	
		[Range(double.MinValue, double.MaxValue)]
		public double Phi0
        {
            get { return phi0; }
            set
            {
                if (!value.Equals(phi0))
                {
                    phi0 = value;
                    RaisePropertyChangedEvent(nameof(Phi0));
                }
            }
        }
              					
				
		/// <inheritdoc cref="IRectifiedSkewedOrthometric.Lambda0" />	
		[Range(-180.0, 180.0)]
		public double Lambda0
        {
            get { return lambda0; }
            set
            {
                if (lambda0.Equals(value))
                {
                    return;
                }

                lambda0 = value;
                RaisePropertyChangedEvent(nameof(Lambda0));
            }
        }
              					
				
		/// <inheritdoc cref="IRectifiedSkewedOrthometric.Scale" />	
		[Range(0.0, double.MaxValue)]
		public double Scale
        {
            get { return scale; }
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
              					
				
		/// <inheritdoc cref="IRectifiedSkewedOrthometric.Angle" />	
		[Range(double.MinValue, double.MaxValue)]
		public double Angle
        {
            get { return angle; }
            set
            {
                if (value.Equals(angle))
                {
                    return;
                }

                angle = value;
                RaisePropertyChangedEvent(nameof(Angle));
            }
        }
              
        
		[Display(ResourceType = typeof(Dom.Properties.Resources), Name = "Angles_Name")]  
		public EnumViewModel AngleKindViewModel
		{ 
		    get { return angleKindViewModel.Value; }		        
        }
              					
				
		/// <summary>
		/// Defines the type of the Angle parameter.
		/// </summary>
        [Required]  
		public AngleKind AngleKind
        {
            get { return angleKind; }
            set
            {
                angleKind = value;
                RaisePropertyChangedEvent(nameof(AngleKind));
                if (angleKindViewModel.IsValueCreated)
                {                
                    AngleKindViewModel.Value = angleKind;
                }
            }
        }
              					
				
		/// <summary>
		/// If true, the transversal axis defined by <see cref="AngleKind" /> is drawn orthogonal to the meridians on the location of the observer.
		/// </summary>
        [Required]
		public bool Rectify
        {
            get { return rectify; }
            set
            {
                if (value.Equals(rectify))
                {
                    return;
                }

                rectify = value;
                rectifyKind = rectify ? AngleKind.DirectionY : AngleKind.DirectionX;
                RaisePropertyChangedEvent(nameof(Rectify));
                RaisePropertyChangedEvent(nameof(RectifyKind));
                if (rectifyKindViewModel != null)
                {
                    rectifyKindViewModel.Value = rectifyKind;
                }
            }
        }
              

        /// <inheritdoc cref="IEquatable{T}.Equals(T)" />
        public bool Equals(IRectifiedSkewedOrthometric other)
        {
            return RectifiedSkewedOrthometricMetadata.AreEqual(this, other);
        }

        private void UpdateAngleKind(object sender, PropertyChangedEventArgs e)
		{   
            angleKind = (AngleKind)angleKindViewModel.Value.Value; 
            RaisePropertyChangedEvent(nameof(AngleKind));
		}

        private EnumViewModel CreateAngleKindViewModel()
		{     
            var result = new EnumViewModel(typeof(AngleKind), AngleKind);
            result.PropertyChanged += UpdateAngleKind;
            return result; 
		}
    }
}
