using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
	#region GNSSProposedBaseline


    /// <summary>
    /// Represents a connection between sites in GNSS project.
    /// </summary>  
	[MetadataType(typeof(GNSSProposedBaselineMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial class GNSSProposedBaselineViewModel : SproutDomainViewModel, IGNSSProposedBaseline
	{
		#region inner types and fields

          #region properties of type(s) other than generated

		   private object displayLayer;
        
		   private IGNSSPosition position;
           #endregion

		#region visuals, commands and converters related

        #endregion    

		#region collection properties related 
		#endregion

        #endregion

		#region construction

        /// <summary>
        /// Initializes a new instance of the GNSSProposedBaselineViewModel class. 
        /// </summary>
        /// <param name="boxedObject">The underlaying dom object of this view model.</param>
        public GNSSProposedBaselineViewModel(GNSSProposedBaseline boxedObject)
          : this()
        {
          if (boxedObject == null)
          {
            throw new ArgumentNullException(nameof(boxedObject));
          }
          BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the GNSSProposedBaselineViewModel class. 
        /// </summary>
        protected GNSSProposedBaselineViewModel()
        {
          this.processingToolViewModel = new Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel>(this.CreateProcessingToolViewModel);
          InitializeVisuals();
        }
     
        #endregion


        #region IGNSSProposedBaseline properties
        /// <summary>
        /// Gets or sets the DisplayLayer property.
        /// </summary> 
        /// <remarks>
        /// This property is generated from the "DisplayLayer" metadata definition.
        /// </remarks>
        public object DisplayLayer
        {
          get
          {
            return displayLayer;
          }
          set
          {
            if(object.Equals(displayLayer, value))
              return;
            displayLayer = value;
            base.RaisePropertyChangedEvent("DisplayLayer");
          }
        }
      
        /// <summary>
        /// Gets or sets the Id property.
        /// </summary> 
        /// <remarks>
        /// This property is generated from the "Id" metadata definition.
        /// </remarks>
        public string Id
        {
          get
          {
            var identifyable = BoxedObject as Identifyable;
            return identifyable == null ? default(string) : identifyable.Id;
          }
          protected set 
          { 
            // id needs to stay const and must not change through binding; however is valid for deserialization
          }
        }

      /// <summary>
      /// Gets the Label property (from interface EntityRepresentation).
      /// </summary>
      /// <remarks>
      /// The label value of the underlying data object is explicitly exposed in the view model
      /// to properly support binding to the label of the object through the view.
      /// </remarks>
      public string Label
      {
        get
        {
          return BoxedObject.Representation().Label;
        }
      }
        
        /// <summary>
        /// Gets or sets the Position property.
        /// </summary> 
        /// <remarks>
        /// This property is generated from the "Position" metadata definition.
        /// </remarks>
        public IGNSSPosition Position
        {
          get
          {
            return position;
          }
          set
          {
            if(value == position)
              return;
            position = value;
            base.RaisePropertyChangedEvent("Position");
          }
        }
      /// <summary>
      /// Gets a view model that can be used to display the ProcessingTool property.
      /// </summary>
      public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel ProcessingToolViewModel
      {
        get
        {
          return processingToolViewModel.Value;
        }
      }
      private Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> processingToolViewModel;
      private void UpdateProcessingTool(object sender, PropertyChangedEventArgs e)
      {
        processingTool = (ProcessingTool) processingToolViewModel.Value.Value;
        base.RaisePropertyChangedEvent("ProcessingTool");
      }
      /// <summary>
      /// Gets the value of the ProcessingTool property.
      /// </summary>
      /// <remarks>
      /// This property is automatically generated for properties of type enum to allow binding without a custom converter.
      /// </remarks>
      private Alrinor.Sprout.Dom.Gnss.ProcessingTool processingTool;
      private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateProcessingToolViewModel()
      {
        var viewModel = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(Alrinor.Sprout.Dom.Gnss.ProcessingTool), Value = processingTool };
        viewModel.PropertyChanged += UpdateProcessingTool;
        return viewModel;
      }
      /// <summary>
      /// Gets or sets the ProcessingTool property.
      /// </summary> 
      /// <remarks>
      /// This property is generated from metadata definition "ProcessingTool".
      /// </remarks>
      public Alrinor.Sprout.Dom.Gnss.ProcessingTool ProcessingTool
      {
        get
        {
          return processingTool;
        }
        set
        {
          processingTool = value;
          base.RaisePropertyChangedEvent("ProcessingTool");
          if (processingToolViewModel.IsValueCreated)
            processingToolViewModel.Value.Value = processingTool;
        }
      }
      #endregion


        #region implementation of IEquatable

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        public bool Equals(IGNSSProposedBaseline other)
        {
          return GNSSProposedBaselineMetadata.AreEqual(this, other);
        }

        #endregion
	}
	#endregion
}
