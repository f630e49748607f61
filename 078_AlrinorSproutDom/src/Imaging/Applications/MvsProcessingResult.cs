namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Constraints = Alrinor.Sprout.Model.Constraints;
    using System.Linq.Expressions;
    using System.CodeDom.Compiler;
    using System;
    using System.Runtime.Serialization;
    using NLog;
    
    
    #region Generated MvsProcessingResultMetadata
    
    /// <summary>
    /// <para>Defines a mvs processing result</para>
    /// </summary>
    [Serializable]
    [MetadataType(typeof(MvsProcessingResultMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class MvsProcessingResult : JobResult, IMvsProcessingResult
    {
        /// <summary>
        /// Singleton instance of property metadata for deep equality.
        /// </summary>
        [NonSerialized]
        private static EqualsBuilder<MvsProcessingResult> EqualsBuilder = new EqualsBuilder<MvsProcessingResult>().

          Include(obj => obj.ProcessingTask).
          Include(obj => obj.ImageGroup).
          Include(obj => obj.MvsApplication).
          Include(obj => obj.DenseReconstructionResult).
          Include(obj => obj.DensePointCloudRevision).
          Include(obj => obj.Parameter).
          Include(obj => obj.Statistics)

            .Compile();
        
        /// <summary>
        /// Singleton instance of property metadata for deep hash code.
        /// </summary>
        [NonSerialized]
        private static HashCodeBuilder<MvsProcessingResult> HashCodeBuilder = new HashCodeBuilder<MvsProcessingResult>().

          Include(obj => obj.MvsApplication)

            .Compile();
        #region Fields

        [DataMember(Name = "pt")]
        private MvsProcessingTask processingTask;
        [DataMember(Name = "ig")]
        private string imageGroup;
        [DataMember(Name = "MVSA")]
        private IMvsApplication mvsApplication;
        [DataMember(Name = "drr")]
        private string denseReconstructionResult;
        [DataMember(Name = "dpcr")]
        private string densePointCloudRevision;
        [DataMember(Name = "MP")]
        private IMvsProcessingParameter parameter;
        [DataMember(Name = "ST")]
        private IMvsProcessingStatistics statistics;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="MvsProcessingResult"/> class.
        /// </summary>
        public MvsProcessingResult()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MvsProcessingResult"/> class by copying values from an existing one.
        /// </summary>
        /// <param name="other">The other instance.</param>
        public MvsProcessingResult(MvsProcessingResult other)
        {
            this.CloneFrom(other);
        }
        #region Properties

        /// <summary>
        /// Gets/sets a mvs processing task. Can be provided from caller via mapper.
        /// </summary>
        public MvsProcessingTask ProcessingTask 
        {
           get
           {
               return this.processingTask;
           }

            set
            {
              ThrowIfReadOnly();
              this.processingTask = value;
            }
        }
        /// <summary>
        /// Gets/sets a image group name.
        /// </summary>
        public string ImageGroup 
        {
           get
           {
               return this.imageGroup;
           }

            set
            {
              ThrowIfReadOnly();
              this.imageGroup = value;
            }
        }
        /// <summary>
        /// Gets/sets a photogrammetry modeler result
        /// </summary>
        public IMvsApplication MvsApplication 
        {
           get
           {
               return this.mvsApplication;
           }

            set
            {
              ThrowIfReadOnly();
              this.mvsApplication = value;
            }
        }
        /// <summary>
        /// Gets/sets a dense reconstruction result.
        /// </summary>
        public string DenseReconstructionResult 
        {
           get
           {
               return this.denseReconstructionResult;
           }

            set
            {
              ThrowIfReadOnly();
              this.denseReconstructionResult = value;
            }
        }
        /// <summary>
        /// Gets/sets a dense point cloud revision.
        /// </summary>
        public string DensePointCloudRevision 
        {
           get
           {
               return this.densePointCloudRevision;
           }

            set
            {
              ThrowIfReadOnly();
              this.densePointCloudRevision = value;
            }
        }
        /// <summary>
        /// Gets/sets mvs processing parameters.
        /// </summary>
        public IMvsProcessingParameter Parameter 
        {
           get
           {
               return this.parameter;
           }

            set
            {
              ThrowIfReadOnly();
              this.parameter = value;
            }
        }
        /// <summary>
        /// Gets/sets Mvs processing statistics.
        /// </summary>
        public IMvsProcessingStatistics Statistics 
        {
           get
           {
               return this.statistics;
           }

            set
            {
              ThrowIfReadOnly();
              this.statistics = value;
            }
        }

        #endregion

        /// <summary>
        /// Determines whether the specified <see cref="MvsProcessingResult"/> instance is equal to this instance.
        /// </summary>
        /// <param name="other">true if the objects are equal, otherwise false.</param>
        /// <remarks>Unlike <see cref="IEquatable&lt;MvsProcessingResult&gt;" />, all properties are compared and independent from ReadOnly attribute.</remarks>
        public bool Equals(MvsProcessingResult other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>true if the objects are equal, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as MvsProcessingResult);
        }

        /// <summary>
        /// Determines whether the specified <see cref="MvsProcessingResult"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="MvsProcessingResult" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IMvsProcessingResult other)
        {
          
            return MvsProcessingResultMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        ///     A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Create a read-only version of that object.
        /// </summary>
        /// <returns>A read-only version of that object</returns>
        public MvsProcessingResult AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Create a constant version of that object.
        /// </summary>
        /// <returns>A constant version of that object</returns>
        public MvsProcessingResult AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Create a writable deep clone of that instance.
        /// </summary>
        /// <returns>A writable deep clone of that instance.</returns>
        public MvsProcessingResult CreateWritableClone()
        {
            return new MvsProcessingResult(this);
        }
    }
    #endregion
}
