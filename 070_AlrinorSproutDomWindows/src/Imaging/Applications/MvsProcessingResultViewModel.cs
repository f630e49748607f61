using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Extended.Imaging;
using Alrinor.Sprout.Utility;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;

namespace Alrinor.Sprout.Dom.Windows.Imaging.Applications
{
	/// <summary>
	/// View model class for Mvs processing jobs.
	/// </summary>
	[MetadataType(typeof(MvsProcessingResultMetadata))]
	[GeneratedCode(@"Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public class MvsProcessingResultViewModel : JobResultViewModel, IMvsProcessingResult
    {
        private string displaySfmProcessingMode;
        private string displayOrthophotoProcessingMode;
        private Lazy<EnumViewModel> processingTaskViewModel;
        private MvsProcessingTask processingTask;
        private string imageGroup;
        private IMvsApplication mvsApplication;
        private string denseReconstructionResult;
        private string densePointCloudRevision;
        private IMvsProcessingParameter parameter;
        private IMvsProcessingStatistics statistics;

        /// <summary>
        /// Gets processing mode of orthophoto.
        /// </summary>
        public string DisplayOrthophotoProcessingMode
        {
            get
            {
                ProcessingMode orthophotoProcessingMode;

                if (Parameter == null)
                {
                    return Resources.Dash;
                }

                // Dense point cloud was not generated.
				if (Statistics != null && ((Statistics.AggregatedProcessingTasks & MvsProcessingTask.DenseReconstruction) == 0))
				{
                    return Resources.Dash;
                }

                orthophotoProcessingMode = Parameter.OrthophotoProcessingMode;

                if (orthophotoProcessingMode == ProcessingMode.Unknown)
                {
                    orthophotoProcessingMode = ProcessingMode.Standard;
                }

                if (string.IsNullOrEmpty(displayOrthophotoProcessingMode))
                {
                    displayOrthophotoProcessingMode = EnumTranslationProvider.GetTranslation(orthophotoProcessingMode);
                }

                return displayOrthophotoProcessingMode;
            }
        }

        /// <summary>
        /// Gets processing mode of aerial triangulation.
        /// </summary>
        public string DisplaySfmProcessingMode
        {
            get
            {
                ProcessingMode sfmProcessingMode;

                if (Parameter == null)
                {
                    return Resources.Dash;
                }

                // Sfm processing step was not performed.
                if (Statistics != null && ((Statistics.AggregatedProcessingTasks & MvsProcessingTask.SfM) == 0))
                {
                    return Resources.Dash;
                }


                sfmProcessingMode = Parameter.SfmProcessingMode;

                if (sfmProcessingMode == ProcessingMode.Unknown)
                {
                    sfmProcessingMode = ProcessingMode.Standard;
                }

                if (string.IsNullOrEmpty(displaySfmProcessingMode))
                {
                    displaySfmProcessingMode = EnumTranslationProvider.GetTranslation(sfmProcessingMode);
                }

                return displaySfmProcessingMode;
            }
        }

        public string StoredStatus
        {
            get
            {
		        ExtendedMvsProcessingResult extendedResult = this.Extended as ExtendedMvsProcessingResult;
				if (extendedResult != null && extendedResult.IsStored)
                {
                    return Resources.Stored;
                }
                else
                {
                    return Resources.Not_Stored;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MvsProcessingResultViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The boxed <see cref="MvsProcessingResult"/>.</param>
        public MvsProcessingResultViewModel(MvsProcessingResult boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MvsProcessingResultViewModel"/> class.
        /// </summary>
        protected MvsProcessingResultViewModel()
        {
            this.processingTaskViewModel = new Lazy<EnumViewModel>(CreateProcessingTaskViewModel);
        }

        /// <summary>
        /// Gets the view model for the <see cref="ProcessingTask"/>.
        /// </summary>
        public EnumViewModel ProcessingTaskViewModel
        {
            get { return this.processingTaskViewModel.Value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="MvsProcessingTask" />.
        /// </summary>
        public MvsProcessingTask ProcessingTask
        {
            get
            {
                return this.processingTask;
            }

            set
            {
                this.processingTask = value;

                this.RaisePropertyChangedEvent("ProcessingTask");

                if (this.processingTaskViewModel.IsValueCreated)
                {
                    this.processingTaskViewModel.Value.Value = this.processingTask;
                }
            }
        }

        /// <summary>
        /// Gets or sets the image group.
        /// </summary>
        public string ImageGroup
        {
            get
            {
                return this.imageGroup;
            }

            set
            {
                if (object.Equals(value, this.imageGroup))
                {
                    return;
                }

                this.imageGroup = value;

                this.RaisePropertyChangedEvent("ImageGroup");
            }
        }
        
        /// <summary>
        /// Gets or sets the MVS application.
        /// </summary>
        public IMvsApplication MvsApplication
        {
            get
            {
                return this.mvsApplication;
            }

            set
            {
                if (value == this.mvsApplication)
                {
                    return;
                }

                this.mvsApplication = value;

                this.RaisePropertyChangedEvent("MvsApplication");
            }
        }

        /// <summary>
        /// Gets or sets the MVS result enum either revised or initial.
        /// </summary>
        public string DenseReconstructionResult
        {
            get
            {
                return this.denseReconstructionResult;
            }

            set
            {
                if (object.Equals(value, this.denseReconstructionResult))
                {
                    return;
                }

                this.denseReconstructionResult = value;
                this.RaisePropertyChangedEvent("DenseReconstructionResult");
            }
        }

        /// <summary>
        /// Gets or sets the dense point cloud revision.
        /// </summary>
        public string DensePointCloudRevision
        {
            get
            {
                return this.densePointCloudRevision;
            }

            set
            {
                if (object.Equals(value, this.densePointCloudRevision))
                {
                    return;
                }

                this.densePointCloudRevision = value;                

                this.RaisePropertyChangedEvent("DensePointCloudRevision");
            }
        }

        /// <summary>
        /// Gets or sets the processing parameter of dense point cloud.
        /// </summary>
        public IMvsProcessingParameter Parameter
        {
            get
            {
                return this.parameter;
            }

            set
            {
                if (value == this.parameter)
                {
                    return;
                }

                this.parameter = value;

                this.RaisePropertyChangedEvent("Parameter");
            }
        }

        /// <summary>
        /// Gets or sets the processing statistics of dense point cloud.
        /// </summary>
        public IMvsProcessingStatistics Statistics
        {
            get
            {
                return this.statistics;
            }

            set
            {
                if (value == this.statistics)
                {
                    return;
                }

                this.statistics = value;

                this.RaisePropertyChangedEvent("Statistics");
            }
        }

        /// <summary>
        /// Determines if two MvsProcessingResults are equal.
        /// </summary>
        /// <param name="other">Other result to compare.</param>
        /// <returns>True if both results are equal.</returns>
        public bool Equals(IMvsProcessingResult other)
        {
            return MvsProcessingResultMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// This method updates processingTask when ProcessingTaskViewModel's 
        /// Value has been changed.
        /// </summary>
        /// <param name="sender">EnumViewModel.</param>
        /// <param name="e">E Parameter.</param>
        private void UpdateProcessingTask(object sender, PropertyChangedEventArgs e)
        {
            this.processingTask = (MvsProcessingTask)this.processingTaskViewModel.Value.Value;
            this.RaisePropertyChangedEvent("ProcessingTask");
        }

        /// <summary>
        /// Create enum view model for the processingTask.
        /// </summary>
        /// <returns>Enum view model instance.</returns>
        private EnumViewModel CreateProcessingTaskViewModel()
        {
            EnumViewModel enumViewModel = new EnumViewModel(typeof(MvsProcessingTask), processingTask);

            enumViewModel.PropertyChanged += this.UpdateProcessingTask;

            return enumViewModel;
        }
    }
}
